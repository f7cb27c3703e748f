using System;
using System.ComponentModel.Composition;
using System.Windows;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Attribute that is be used to export an application logo.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationLogoExportAttribute : ExportAttribute
    {
        /// <summary>
        /// Represents the contract that is described by this class.
        /// </summary>
        internal const string Contract = "Ixtera.GARVEREN.Controls.ApplicationMenu.ApplicationLogo";

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public ApplicationLogoExportAttribute()
            : base(Contract, typeof(FrameworkElement))
        {
        }
    }
}
