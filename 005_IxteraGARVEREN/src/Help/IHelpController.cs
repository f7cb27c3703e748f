/*
 * The help contracts: the controller that finds and shows help for a topic or an element, the
 * viewers it shows the sources in, and the WCF help service that delivers the sources.
 */
using System.Collections.Generic;
using System.Globalization;
using System.ServiceModel;
using Ixtera.GARVEREN.Wcf;

namespace Ixtera.GARVEREN.Help
{
    public interface IHelpController
    {
        event HelpActivationEventHandler HelpActivation;

        void Initialize();

        void Initialize(IHelpViewer helpViewer);

        void Initialize(object contentControl);

        void SetDefaultHelpKey();

        void SetHelpKeyGesture(string key, string modifier);

        void ShowHelp(IEnumerable<string> topics, CultureInfo ci = null);

        void ShowHelp(object uiElement);

        void ShowHelpIndex();
    }

    /// <summary>
    /// Shows help sources (in the application or in its own window).
    /// </summary>
    public interface IHelpViewer
    {
        void ShowHelp(IEnumerable<HelpSource> helpSources);
    }

    /// <summary>
    /// Marks the window a help viewer runs in.
    /// </summary>
    public interface IHelpViewerWindow
    {
    }

    /// <summary>
    /// Marks the view (a Control) that shows an IHelpViewer inside a content control.
    /// </summary>
    public interface IHelpViewerView
    {
    }

    [ServiceContract(Namespace = "Ixtera.GARVEREN.Help")]
    public interface IHelpService
    {
        [OperationContract, FaultContract(typeof(ServiceExceptionDetail))]
        List<HelpSource> GetHelpSources(List<string> topics, CultureInfo culture);

        [OperationContract, FaultContract(typeof(ServiceExceptionDetail))]
        HelpSource GetHelpSource(string helpFileName, CultureInfo culture);

        [OperationContract, FaultContract(typeof(ServiceExceptionDetail))]
        List<HelpSource> GetHelpFileSources(List<string> topics, string helpFileName, CultureInfo culture);

        [OperationContract, FaultContract(typeof(ServiceExceptionDetail))]
        List<string> GetHtmlDependencies(string helpFile);

        [OperationContract, FaultContract(typeof(ServiceExceptionDetail))]
        byte[] LoadHelpFile(string helpFile);
    }
}
