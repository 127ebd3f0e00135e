/*
 * Helpers for FairyGUI: createUI loads a package, binds a class to one of its items and then
 * creates that item. The other half pools GLoaders that show movie clips. getMc takes a loader
 * from poolDic, or makes a new one, and records its clip in loaderDic. returnMc hides the loader,
 * detaches it and puts it back in the pool, so each loader should go through getMc and returnMc in
 * turn.
 */
using System.Collections.Generic;
using System.Reflection;
using FairyGUI;

public class AutoUtl{
	public AutoUtl(){
		
	}
	public static GComponent createUI(string pkgName,string resName,string className,GComponent parent=null){
		UIPackage.AddPackage("UI/"+pkgName);
		// The class has to be bound before CreateObject, because FairyGUI picks the extension
		// class when it creates the object.
		regist(pkgName,resName,className);
		GComponent ui=UIPackage.CreateObject(pkgName,resName) as GComponent;
		if(parent!=null){
			parent.AddChild(ui);
		}
		return ui;
	}
	//子组件配合类扩展,引自于 https://github.com/fairygui/FairyGUI-unity/wiki/%E9%AB%98%E7%BA%A7%E5%8A%9F%E8%83%BD
	public static void regist(string pkgName,string resName,string className){
		Assembly assembly=Assembly.GetExecutingAssembly();
		// Assembly.GetType needs the full type name, including any namespace, and looks only in
		// the assembly running this code.
		UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL(pkgName,resName),assembly.GetType(className));
	}

public static GComponent addChild(GComponent self,GComponent parent){
		parent.AddChild(self);
		return self;
	}

	public static void alignCenter(GComponent self,GComponent target){
		// For example, a 200-wide self inside an 800-wide target gets x = (800 - 200) / 2 = 300.
		self.x=(target.width-self.width)/2;
		self.y=(target.height-self.height)/2;
	}
	private static Dictionary<MovieClip,GLoader> loaderDic=new Dictionary<MovieClip,GLoader>();
	private static List<GLoader> poolDic=new List<GLoader>();

	public static GLoader getMc(float width,float height,string pkgName,string resName,GComponent parent=null){
		GLoader loader=null;
		if(poolDic.Count>0){
			// Loaders are reused from the front of the list, so the one returned earliest comes
			// back first.
			loader=poolDic[0];
			poolDic.RemoveAt(0);
		}else{
			loader=new GLoader();
		}
		loader.width=width;
		loader.height=height;
		loader.fill=FillType.Scale;
		loader.verticalAlign=VertAlignType.Middle;
		loader.align=AlignType.Center;
		loader.url=UIPackage.GetItemURL(pkgName,resName);
		if(parent!=null){
			parent.AddChild(loader);
		}
		loader.visible=true;
		// A clip that is already in loaderDic makes Dictionary.Add throw, so a loader must be
		// returned before its clip is registered again.
		loaderDic.Add(loader.movieClip,loader);
		return loader;
	}

	public static void play(GLoader loader,int repeat,EventCallback0 call=null){
		loader.movieClip.playing=true;
		loader.movieClip.SetPlaySettings(1,-1,repeat,-1);
		if(call!=null){
			loader.movieClip.onPlayEnd.Add(call);
		}else{
			// With no callback given, handlers left on a reused loader are cleared so they do not
			// fire for the new caller.
			loader.movieClip.onPlayEnd.Clear();
		}
	}
	public static void play(GLoader loader,int repeat,EventCallback1 call){
		loader.movieClip.playing=true;
		loader.movieClip.SetPlaySettings(1,-1,repeat,-1);
		if(call!=null){
			loader.movieClip.onPlayEnd.Add(call);
		}else{
			loader.movieClip.onPlayEnd.Clear();
		}
	}

	public static GLoader getLoaderByMc(MovieClip mc){
		GLoader loader=null;
		loaderDic.TryGetValue(mc,out loader);
		return loader;
	}

	public static void returnMc(MovieClip mc){
		// The clip must come from getMc and must not have been returned yet; otherwise the lookup
		// gives null and the overload below throws a NullReferenceException.
		returnMc(getLoaderByMc(mc));
	}

	public static void returnMc(GLoader loader){
		loader.visible=false;
		// Handlers are dropped before pooling, so a pooled loader carries nothing into its next
		// use.
		loader.movieClip.onPlayEnd.Clear();			
		if(loader.parent!=null){
			loader.parent.RemoveChild(loader);
		}
		loaderDic.Remove(loader.movieClip);
		poolDic.Add(loader);
	}
}
