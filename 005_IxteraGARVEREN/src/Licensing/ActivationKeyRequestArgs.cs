/*
 * Mutable holder for the values passed with an activation-key request: the key text, a demo-mode
 * flag, a remaining-demo count and an installation code.
 */
using System;

namespace Ixtera.GARVEREN.Licensing
{
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public class ActivationKeyRequestArgs
    {
        public string ActivationKey { get; set; }

        public bool DemoModeEnabled { get; set; }

        public int DemoRemaining { get; set; }

        public string InstCode { get; set; }
    }
}
