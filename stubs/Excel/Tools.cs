// Stand-in for the VSTO 3.0 runtime (Microsoft.Office.Tools, Microsoft.VisualStudio.Tools.*), which
// can't be had here: the base class and entry points that ThisAddIn's generated code calls, and the
// ribbon types, so that the host program in Host.cs can start an add-in as Excel would.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Microsoft.VisualStudio.Tools.Office;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    // Marks the class the host creates when it loads the add-in's assembly.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index)
        {
            Index = index;
        }

        public int Index { get; private set; }
    }

    // The start-up and shut-down the host runs, in this order.
    public interface IEntryPoint
    {
        void Initialize(IServiceProvider hostContext);
        void InitializeDataBindings();
        void FinishInitialization();
        void OnShutdown();
    }
}

namespace Microsoft.VisualStudio.Tools.Office
{
    public interface IOfficeEntryPoint
    {
        IList<OfficeRibbon> CreateRibbonObjects();
    }
}

namespace Microsoft.Office.Tools
{
    // The document's cached data; the stand-in keeps none, so AddIn.DataHost is null.
    public interface IDataHost
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        bool NeedsFill(object hostItem, string memberName);
    }

    public abstract class AddIn : IEntryPoint, IOfficeEntryPoint
    {
        private IServiceProvider hostContext;

        protected AddIn(string primaryCookie, string identifier)
        {
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected IServiceProvider HostContext
        {
            get { return hostContext; }
        }

        protected IServiceProvider ItemProvider
        {
            get { return hostContext; }
        }

        protected IDataHost DataHost
        {
            get { return null; }
        }

        // The host's object of that type, such as the Excel Application.
        protected T GetHostItem<T>(Type type, string name)
        {
            return (T)hostContext.GetService(type);
        }

        protected virtual void Initialize()
        {
        }

        protected virtual void InitializeDataBindings()
        {
        }

        protected virtual void FinishInitialization()
        {
        }

        protected virtual void OnStartup()
        {
            if (Startup != null)
                Startup(this, EventArgs.Empty);
        }

        protected virtual void OnShutdown()
        {
            if (Shutdown != null)
                Shutdown(this, EventArgs.Empty);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        void IEntryPoint.Initialize(IServiceProvider hostContext)
        {
            this.hostContext = hostContext;
            Initialize();
        }

        void IEntryPoint.InitializeDataBindings()
        {
            InitializeDataBindings();
        }

        void IEntryPoint.FinishInitialization()
        {
            FinishInitialization();
        }

        void IEntryPoint.OnShutdown()
        {
            OnShutdown();
        }

        // Every ribbon class of the add-in's assembly, created once at start-up.
        IList<OfficeRibbon> IOfficeEntryPoint.CreateRibbonObjects()
        {
            List<OfficeRibbon> ribbons = new List<OfficeRibbon>();
            foreach (Type type in GetType().Assembly.GetTypes())
            {
                if (typeof(OfficeRibbon).IsAssignableFrom(type) && !type.IsAbstract)
                    ribbons.Add((OfficeRibbon)Activator.CreateInstance(type));
            }
            return ribbons;
        }
    }

    // What the add-in's task panes and smart tags are kept in; the stand-in shows neither.
    public abstract class HostItemCollection : IDisposable
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void Dispose()
        {
        }
    }

    public class CustomTaskPaneCollection : HostItemCollection
    {
        public CustomTaskPaneCollection(IServiceProvider itemProvider, IServiceProvider hostContext, string primaryCookie, object container, string identifier)
        {
        }
    }

    public class SmartTagCollection : HostItemCollection
    {
        public SmartTagCollection(IServiceProvider itemProvider, IServiceProvider hostContext, string primaryCookie, object container, string identifier)
        {
        }
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public class Worksheet
    {
        public Microsoft.Office.Interop.Excel.Range Rows { get; private set; }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public class OfficeRibbon
    {
        public OfficeRibbon()
        {
            Tabs = new Collection<RibbonTab>();
        }

        public string Name { get; set; }
        public string RibbonType { get; set; }
        public Collection<RibbonTab> Tabs { get; private set; }
    }

    public class RibbonTab
    {
        public RibbonTab()
        {
            Groups = new Collection<RibbonGroup>();
        }

        public string Label { get; set; }
        public string Name { get; set; }
        public Collection<RibbonGroup> Groups { get; private set; }
    }

    public class RibbonGroup
    {
        public RibbonGroup()
        {
            Items = new Collection<RibbonControl>();
        }

        public string Label { get; set; }
        public string Name { get; set; }
        public Collection<RibbonControl> Items { get; private set; }
    }

    public class RibbonControl
    {
        public string Label { get; set; }
        public string Name { get; set; }
    }

    public class RibbonButton : RibbonControl
    {
        public event EventHandler<RibbonControlEventArgs> Click;

        // Raised by the host when its button for this one is clicked.
        internal void PerformClick()
        {
            if (Click != null)
                Click(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonControl control)
        {
            Control = control;
        }

        public RibbonControl Control { get; private set; }
    }
}
