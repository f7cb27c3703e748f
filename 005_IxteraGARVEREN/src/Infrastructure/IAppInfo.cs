/*
 * Describes the application that hosts the framework: its id (settings are stored under it),
 * title and icon. The application exports one.
 */
using System;

namespace Ixtera.GARVEREN.Infrastructure
{
    public interface IAppInfo
    {
        string Id { get; }

        string Title { get; }

        Uri IconUri { get; }
    }
}
