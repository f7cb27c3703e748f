/*
 * Exports a view class to MEF under the UserControl contract and attaches its ViewType and
 * ViewModelType as export metadata. Code that reads the exports can then look up, for each
 * discovered view model type, which view class should display it.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Ixtera.SAINT.Bootstrapper.Extensibility
{
    /// <summary>
    /// This MEF Metadata Attribute is used to associate a <see cref="UserControl"/> with its corresponding <see cref="IDialogMaskViewModel"/>
    /// (as views are discovered dynamically by the bootstrapper component, each of them needs to identify their corresponding view models
    /// that may have been registered as well).
    /// </summary>
    [MetadataAttribute, AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class DialogMaskViewExportAttribute : ExportAttribute 
    {
        /// <summary>
        /// Passing typeof(UserControl) to the base makes UserControl the contract type for every
        /// view marked with this attribute.
        /// </summary>
        public DialogMaskViewExportAttribute() : base(typeof(UserControl))
        {
        }

        public Type ViewModelType { get; set; }
                
        public Type ViewType { get; set; }
    }
}
