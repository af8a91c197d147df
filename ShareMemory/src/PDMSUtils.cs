/*
 * Extension helpers that put a command button under a top-level menu. CreateMenuAndBtn gets the
 * command bar manager from the service manager and gets or creates the root menu through
 * GetRootMenuTool. It then registers the button as a root tool and adds it to that menu.
 */
using System;
using System.Linq;
using Aveva.ApplicationFramework;
using Aveva.ApplicationFramework.Presentation;
using Aveva.ApplicationFramework.UiInterfaces;
using Aveva.Pdms.Maintenance;

using US = Aveva.Pdms.Utilities.CommandLine;

namespace ShareMemory
{
    public static class PDMSUtils
    {
        /// <summary>
        /// 添加自定义菜单和菜单按钮
        /// </summary>
        /// <param name="menukey">菜单键</param>
        /// <param name="menuname">菜单名称</param>
        /// <param name="btnkey">按钮键</param>
        /// <param name="btnname">按钮名称</param>
        /// <param name="btncmd">按钮操作命令</param>
        public static void CreateMenuAndBtn(this ServiceManager serviceManager, string menukey, string menuname, string btnkey, string btnname, Command btncmd)
        {
            CommandBarManager barManager = (CommandBarManager)serviceManager.GetService(typeof(CommandBarManager));
            bool isExits;
            MenuTool menu = barManager.GetRootMenuTool(menukey, menuname, out isExits);
            barManager.RootTools.AddButtonTool(btnkey, btnname, null, btncmd);
            menu.Tools.AddTool(btnkey);
            // Only a newly created menu is added to the menu bar, so repeated calls with the same
            // menu key add their buttons to one menu instead of adding the menu again.
            if (!isExits)
                barManager.MenuBar.Tools.AddTool(menukey);

        }


        /// <summary>
        /// 获取顶层菜单，没有则新建
        /// </summary>
        /// <param name="barManager"></param>
        /// <param name="key"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static MenuTool GetRootMenuTool(this CommandBarManager barManager, string key, string name, out bool isExits)
        {
            // isExits tells the caller which branch ran; the cast assumes any root tool under this
            // key is a MenuTool.
            if (barManager.RootTools.Contains(key))
            {
                isExits = true;
                return  (MenuTool)barManager.RootTools[key];
            }
            else
            {
                isExits = false;
                return barManager.RootTools.AddMenuTool(key, name, null);
            }
              
        }

    }
}
