// Stand-in for the Revit API's Autodesk.Revit.UI: the add-in interfaces, the external event, the ribbon items and the UI document and views RevitShareMemory calls.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Media;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result { Succeeded }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    /// <summary>What an application sees at startup: the host's add-in ribbon, which it may add panels to.</summary>
    public class UIControlledApplication
    {
        internal readonly List<RibbonPanel> panels = new List<RibbonPanel>();

        public RibbonPanel CreateRibbonPanel(string panelName)
        {
            var panel = new RibbonPanel(panelName);
            panels.Add(panel);
            return panel;
        }
    }

    /// <summary>What a command sees: the same ribbon and the active document.</summary>
    public class UIApplication
    {
        readonly UIControlledApplication application;

        // The session's application, handed to external event handlers.
        internal static UIApplication current;

        public UIApplication(UIControlledApplication application, UIDocument activeUIDocument)
        {
            this.application = application;
            ActiveUIDocument = activeUIDocument;
            current = this;
        }

        public UIDocument ActiveUIDocument { get; }

        public List<RibbonPanel> GetRibbonPanels() => new List<RibbonPanel>(application.panels);
    }

    /// <summary>Work an add-in hands to Revit, which runs it on its UI thread, where the API may be called.</summary>
    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    public enum ExternalEventRequest { Accepted, Pending }

    /// <summary>
    /// Revit runs a raised event's handler once, on its UI thread when it is free: here through the
    /// synchronization context of the thread that created the event (a command's, so Revit's UI thread).
    /// A raise while one is pending adds nothing; after Dispose a pending raise does not run.
    /// </summary>
    public class ExternalEvent : IDisposable
    {
        readonly IExternalEventHandler handler;
        readonly SynchronizationContext ui = SynchronizationContext.Current ?? new SynchronizationContext();
        int pending;
        volatile bool disposed;

        ExternalEvent(IExternalEventHandler handler) { this.handler = handler; }

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);

        public ExternalEventRequest Raise()
        {
            if (Interlocked.Exchange(ref pending, 1) == 1) return ExternalEventRequest.Pending;
            ui.Post(_ => { pending = 0; if (!disposed) handler.Execute(UIApplication.current); }, null);
            return ExternalEventRequest.Accepted;
        }

        public void Dispose() { disposed = true; }
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }

        public UIApplication Application { get; }
    }

    public class UIDocument
    {
        readonly IList<UIView> openUIViews;

        public UIDocument(Document document, View activeView, IList<UIView> openUIViews)
        {
            Document = document;
            ActiveView = activeView;
            this.openUIViews = openUIViews;
        }

        public Document Document { get; }
        public View ActiveView { get; }

        public IList<UIView> GetOpenUIViews() => openUIViews;

        /// <summary>The stand-in draws nothing; the view's camera is already the one set.</summary>
        public void RefreshActiveView() { }
    }

    /// <summary>A view's window: the two corners of its zoomed area in model coordinates.</summary>
    public class UIView
    {
        readonly XYZ corner1, corner2;

        public UIView(ElementId viewId, XYZ corner1, XYZ corner2)
        {
            ViewId = viewId;
            this.corner1 = corner1;
            this.corner2 = corner2;
        }

        public ElementId ViewId { get; }

        /// <summary>The view's id: a window's hash is never negative (Mono's object hash often is).</summary>
        public override int GetHashCode() => ViewId.GetHashCode();

        public IList<XYZ> GetZoomCorners() => new List<XYZ> { corner1, corner2 };

        /// <summary>There is no model to fit; the zoomed area stays as it is.</summary>
        public void ZoomToFit() { }
    }

    public class RibbonItem
    {
        internal RibbonItem(string name) { Name = name; }

        public string Name { get; }
        public bool Visible { get; set; } = true;
    }

    public class RibbonPanel
    {
        readonly List<RibbonItem> items = new List<RibbonItem>();

        internal RibbonPanel(string name) { Name = name; }

        public string Name { get; }

        public RibbonItem AddItem(RadioButtonGroupData itemData)
        {
            var group = new RadioButtonGroup(itemData.name);
            items.Add(group);
            return group;
        }

        public IList<RibbonItem> GetItems() => new List<RibbonItem>(items);
    }

    public class RadioButtonGroupData
    {
        internal readonly string name;

        public RadioButtonGroupData(string name) { this.name = name; }
    }

    /// <summary>The button runs className from assemblyName when clicked; text is its caption.</summary>
    public class ToggleButtonData
    {
        internal readonly string name;

        public ToggleButtonData(string name, string text, string assemblyName, string className) { this.name = name; }
    }

    public class RadioButtonGroup : RibbonItem
    {
        readonly List<ToggleButton> buttons = new List<ToggleButton>();

        internal RadioButtonGroup(string name) : base(name) { }

        public ToggleButton AddItem(ToggleButtonData buttonData)
        {
            var button = new ToggleButton(buttonData.name);
            buttons.Add(button);
            return button;
        }

        public IList<ToggleButton> GetItems() => new List<ToggleButton>(buttons);
    }

    public class ToggleButton : RibbonItem
    {
        internal ToggleButton(string name) : base(name) { }

        // Held as object so the button loads where WPF is missing (Mono); only the property names ImageSource.
        object largeImage;

        public ImageSource LargeImage { get => (ImageSource)largeImage; set => largeImage = value; }
    }
}

namespace Autodesk.Revit.UI.Events
{
    // RevitShareMemory names this namespace in its using directives but calls nothing in it.
    internal class NamespaceMarker { }
}
