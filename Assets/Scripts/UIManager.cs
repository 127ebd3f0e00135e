/*
 * Scene changes run in two steps. OPEN_SCENE hides every cached module, shows the loading bar and
 * passes the scene name, plus an optional second argument, on for async loading. LOADING_COMPLETE
 * then shows that scene's window with the second argument. Every window goes through showModule,
 * which creates it on first use and reuses the cached one after that.
 */
using System.Collections.Generic;
using FairyGUI;

/// <summary>
/// Builds LayerUI into GRoot, then opens scenes and modules by notice: OPEN_SCENE, LOADING_COMPLETE,
/// OPEN_MODULE and CLOSE_MODULE. A module is made once from the package of its name and reused.
/// CLOSE_MODULE hides no scene window (those on sceneLayer): each stays until the next OPEN_SCENE.
/// </summary>
public class UIManager : NoticeBase
{
	private static UIManager _instance;
	/// <summary>
	/// Scene names without an entry here get no window after loading completes.
	/// </summary>
	private static Dictionary<string, string> sceneWindowDic = new Dictionary<string, string>()
	{
		{ ModuleName.SCENE_LOADING, ModuleName.LOADING_WINDOW },
		{ ModuleName.SCENE_MAINCITY, ModuleName.GAME_UI },
		{ ModuleName.SCENE_FIGHT_CITY, ModuleName.FIGHT_CITY_WINDOW },
		{ ModuleName.SCENE_FIGHT, ModuleName.FIGHT_WINDOW },
		{ ModuleName.SCENE_CHALLENGE, ModuleName.CHALLENEG_WINDOW }
	};
	private Dictionary<string, CModule> moduleDic = new Dictionary<string, CModule>();

	public static void init()
	{
		GRoot.inst.AddChild(AutoUtl.createUI(ModuleName.LAYER_UI, ModuleName.LAYER_UI, ModuleName.LAYER_UI));
		_instance = new UIManager();
	}

	public override string[] hasListener()
	{
		return new string[] { SystemEvent.OPEN_SCENE, NoticeEvent.LOADING_COMPLETE, SystemEvent.OPEN_MODULE, SystemEvent.CLOSE_MODULE };
	}

	public override void callListener(string noticeName, object[] args = null)
	{
		CModule module;
		string windowName;
		switch (noticeName)
		{
			case SystemEvent.OPEN_SCENE:
				foreach (CModule openModule in moduleDic.Values)
				{
					openModule.hide();
				}
				showModule(ModuleName.LOADING_BAR_WINDOW, Common.topLayer, null);
				// With only one argument, null is forwarded as the second, so args needs at least
				// the scene name.
				sendNotice(SystemEvent.ASYNC_LOAD_SCENE, new object[] { args[0], args.Length > 1 ? args[1] : null });
				break;
			case NoticeEvent.LOADING_COMPLETE:
				// Two args are needed here: the scene name and the value passed to the window's
				// initConfig.
				if (sceneWindowDic.TryGetValue(args[0].ToString(), out windowName))
				{
					showModule(windowName, Common.sceneLayer, args[1]);
				}
				break;
			case SystemEvent.OPEN_MODULE:
				showModule(args[0].ToString(), Common.uiLayer, null);
				break;
			case SystemEvent.CLOSE_MODULE:
				if (moduleDic.TryGetValue(args[0].ToString(), out module) && module.parent != Common.sceneLayer)
				{
					module.hide();
				}
				break;
		}
	}

	private void showModule(string name, GComponent layer, object args)
	{
		CModule module;
		if (!moduleDic.TryGetValue(name, out module))
		{
			module = AutoUtl.createUI(name, name, name) as CModule;
			module.moduleName = name;
			moduleDic.Add(name, module);
		}
		// Runs on every show, including reuse, so the module gets fresh args each time it opens.
		module.initConfig(args);
		// Adding to the layer again also moves a reused module to the top of that layer.
		layer.AddChild(module);
		module.show();
	}
}
