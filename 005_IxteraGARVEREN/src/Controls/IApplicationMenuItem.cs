/*
 * A module that has an entry in the application menu; choosing the entry calls OnActivate. The menu
 * binds to the members declared here (found by reflection on this interface), so caption and
 * description are declared again beside the pictures.
 */
using System;
using Ixtera.GARVEREN.Modularity;

namespace Ixtera.GARVEREN.Controls
{
    public interface IApplicationMenuItem : IVisualizableModule
    {
        new string Caption { get; }

        new string Description { get; }

        Uri IconSource { get; }

        Uri ImageSource { get; }

        void OnActivate();
    }
}
