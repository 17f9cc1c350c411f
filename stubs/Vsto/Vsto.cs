// Stand-in for the parts of the VSTO runtime (Visual Studio Tools for Office) that the Word add-in
// builds on; the runtime is Windows-only and no registry serves it. It is compiled into the add-in
// so that its methods can name the add-in's embedded Office types. A host (here stubs/WordHost)
// creates the add-in with an ApplicationFactory and a service provider, initializes it through
// IStartup and asks it for its ribbon and automation object through RequestService.
namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    /// <summary>The call through which a host starts an add-in.</summary>
    public interface IStartup
    {
        void Initialize();
    }
}

namespace Microsoft.Office.Tools
{
    using System;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;

    /// <summary>Base of an add-in: host items, initialization and the services it offers the host.</summary>
    public abstract class AddInBase : IStartup
    {
        private readonly IServiceProvider serviceProvider;

        protected AddInBase(Word.ApplicationFactory factory, IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        /// <summary>The host's object of type T, such as Word's Application.</summary>
        protected T GetHostItem<T>(string name)
        {
            return (T)serviceProvider.GetService(typeof(T));
        }

        protected virtual void Initialize() { }

        protected virtual Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return null;
        }

        protected virtual object RequestComAddInAutomationService()
        {
            return null;
        }

        /// <summary>The ribbon for IRibbonExtensibility's interface id, else the automation object.</summary>
        public object RequestService(Guid serviceGuid)
        {
            if (serviceGuid == typeof(Microsoft.Office.Core.IRibbonExtensibility).GUID)
                return CreateRibbonExtensibilityObject();
            return RequestComAddInAutomationService();
        }

        void IStartup.Initialize() => Initialize();
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    /// <summary>Creates the ribbon objects of the VSTO ribbon designer.</summary>
    public class RibbonFactory
    {
    }

    /// <summary>Base of the add-in's collection of designer ribbons.</summary>
    public abstract class RibbonCollectionBase
    {
        protected RibbonCollectionBase(RibbonFactory factory)
        {
        }
    }
}

namespace Microsoft.Office.Tools.Word
{
    using Microsoft.Office.Tools.Ribbon;

    /// <summary>The factory that the host hands to a Word add-in.</summary>
    public class ApplicationFactory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }
}
