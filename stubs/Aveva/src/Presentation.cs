// Stand-in for the AVEVA framework's presentation layer: commands, the command manager and the command bars
// with their menu and button tools (the members the add-in calls).
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Aveva.ApplicationFramework.Presentation
{
    /// <summary>A command with a key; a button runs it through Execute.</summary>
    public abstract class Command
    {
        public string Key { get; set; }

        public abstract void Execute();
    }

    public class CommandManager
    {
        public CommandCollection Commands { get; } = new CommandCollection();
    }

    public class CommandCollection : KeyedCollection<string, Command>
    {
        protected override string GetKeyForItem(Command item) => item.Key;
    }

    /// <summary>The host's menus and tool bars; UILoaded is raised once the host's UI is up.</summary>
    public class CommandBarManager
    {
        public event EventHandler UILoaded;

        public RootToolsCollection RootTools { get; }
        public CommandBar MenuBar { get; }

        public CommandBarManager()
        {
            RootTools = new RootToolsCollection();
            MenuBar = new CommandBar(RootTools);
        }

        /// <summary>Called by the host when its UI has loaded.</summary>
        public void LoadUI()
        {
            UILoaded?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Tool
    {
        public string Key { get; set; }
        public string Caption { get; set; }
    }

    public class ButtonTool : Tool
    {
        public Command Command { get; set; }
    }

    public class MenuTool : Tool
    {
        public ToolsCollection Tools { get; set; }
    }

    public class CommandBar
    {
        public ToolsCollection Tools { get; }

        public CommandBar(RootToolsCollection rootTools)
        {
            Tools = new ToolsCollection(rootTools);
        }
    }

    /// <summary>Every tool of the host, by key; menus and bars show tools taken from here.</summary>
    public class RootToolsCollection : KeyedCollection<string, Tool>
    {
        protected override string GetKeyForItem(Tool item) => item.Key;

        public MenuTool AddMenuTool(string key, string caption, Image image)
        {
            MenuTool menu = new MenuTool { Key = key, Caption = caption, Tools = new ToolsCollection(this) };
            Add(menu);
            return menu;
        }

        public ButtonTool AddButtonTool(string key, string caption, Image image, Command command)
        {
            ButtonTool button = new ButtonTool { Key = key, Caption = caption, Command = command };
            Add(button);
            return button;
        }
    }

    /// <summary>The tools shown in one menu or bar.</summary>
    public class ToolsCollection : KeyedCollection<string, Tool>
    {
        private readonly RootToolsCollection rootTools;

        public ToolsCollection(RootToolsCollection rootTools)
        {
            this.rootTools = rootTools;
        }

        protected override string GetKeyForItem(Tool item) => item.Key;

        public Tool AddTool(string key)
        {
            Tool tool = rootTools[key];
            Add(tool);
            return tool;
        }
    }
}
