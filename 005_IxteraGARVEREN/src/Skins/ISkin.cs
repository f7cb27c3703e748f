/*
 * Identifies a skin by string Id and locates it through an entry-point Uri.
 */
using System;

namespace Ixtera.GARVEREN.Skins
{
    public interface ISkin
    {
        Uri EntryPoint { get; }

        string Id { get; }
    }
}
