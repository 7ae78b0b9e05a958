/*
 * Forwards a command name to FactoryHelpManager to show the help for that command.
 */
using System.Windows.Media.Media3D;

using Autodesk.Factory.Core;
using Autodesk.Factory.Core.LogFile;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Utils;
using Autodesk.Factory.Utils.Help;

namespace Autodesk.Factory.Common.Utility
{
	public static class FactoryHelpUtil
	{
		public static void ShowFactoryHelp(string commandName)
		{
			FactoryHelpManager.ShowFactoryHelp(commandName);
		}
	}
}
