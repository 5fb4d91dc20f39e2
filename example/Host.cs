// The start: it does Unity's part, as Unity is not here. It builds each scene in code as its scene
// file would hold it, runs Unity's message loop over the real scripts through the stand-in in
// stubs/, feeds taps and prints what each frame drew. The tests build the same scenes.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	public const float Step=0.05f;
	static int frames;

	static void NewScene()
	{
		GameObject.all.Clear();
		Application.loadedLevel=-1;
		AdmobAd.Instance().calls.Clear();
		GoogleAnalytics.instance.screens.Clear();
		Screen.width=1280;
		Screen.height=720;
		Time.time=frames=0;
	}

	static Texture2D Texture(string name,int width,int height)
	{
		return new Texture2D{name=name,width=width,height=height};
	}

	static GUISkin Skin(string name,int width,int height)
	{
		GUISkin skin=new GUISkin();
		skin.button.normal.background=Texture(name,width,height);
		return skin;
	}

	// The fields that the screen reads are set to blank placeholders: a name and a size, no art.
	public static CarSelectionSceneScript CarSelectionScene()
	{
		NewScene();
		new GameObject("Timer").AddComponent<Timer>();
		GameObject[] cars={new GameObject("taxi1"),new GameObject("taxi2")};
		GameObject screen=new GameObject("CarSelection");
		screen.AddComponent<AudioSource>();
		CarSelectionSceneScript script=screen.AddComponent<CarSelectionSceneScript>();
		script.cars=cars;
		script.skin_button_next=Skin("button_next",80,80);
		script.skin_button_prev=Skin("button_prev",80,80);
		script.skin_button_back=Skin("button_back",100,50);
		script.skin_button_play=Skin("button_play",150,50);
		script.bar_steering=Texture("bar_steering",200,20);
		script.bar_engine=Texture("bar_engine",200,20);
		script.texture_lock=Texture("lock",64,64);
		script.sound_touch=new AudioClip{name="touch"};
		return script;
	}

	public static Transform CharacterScene(params Vector3[] points)
	{
		NewScene();
		CharacterMovement character=new GameObject("Character").AddComponent<CharacterMovement>();
		character.Targets=points.Select(p=>new GameObject("Target").transform).ToArray();
		for(int i=0;i<points.Length;i++)
			character.Targets[i].position=points[i];
		return character.transform;
	}

	// One frame as Unity runs it: Start before the first, then Update and OnGUI on active objects.
	public static void Frame(float tapX=-1,float tapY=-1)
	{
		if(frames++==0)
			Send("Start");
		Time.deltaTime=Step;
		Time.time=frames*Step;
		GUI.tap=tapX<0?null:new Vector3(tapX,tapY,0);
		GUI.drawn.Clear();
		AudioSource.played.Clear();
		Send("Update");
		Send("OnGUI");
	}

	static void Send(string message)
	{
		foreach(GameObject o in GameObject.all)
			if(o.activeSelf)
				o.SendMessage(message);
	}

	public static void Wait(float seconds)
	{
		for(int i=0;i<Math.Round(seconds/Step);i++)
			Frame();
	}

	static void Main(string[] args)
	{
		Transform character=null;
		CarSelectionSceneScript screen=null;
		if(args.Length>0&&args[0]=="character")
			character=CharacterScene(args.Skip(1).Select(a=>a.Split(',').Select(float.Parse).ToArray()).Select(v=>new Vector3(v[0],v[1],v[2])).ToArray());
		else
		{
			PlayerPrefs.Open("PlayerPrefs.txt");
			screen=CarSelectionScene();
			Console.WriteLine("ad "+AdmobAd.Instance().calls[0]);
		}
		Frame();
		string line="";
		do
		{
			string[] words=line.Split(' ',StringSplitOptions.RemoveEmptyEntries);
			float x,y=0;
			if(words.Length==3&&words[0]=="tap"&&float.TryParse(words[1],out x)&&float.TryParse(words[2],out y))
				Frame(x,y);
			else if(words.Length==2&&words[0]=="wait"&&float.TryParse(words[1],out x))
				Wait(x);
			else if(line!="")
			{
				Console.WriteLine("usage: tap X Y (screen pixels) | wait SECONDS");
				continue;
			}
			if(character!=null)
			{
				Console.WriteLine("character at "+character.position+" facing "+character.forward);
				continue;
			}
			if(line=="")
				Console.WriteLine("analytics "+GoogleAnalytics.instance.screens[0]+"\norientation "+Screen.orientation);
			foreach(GameObject car in screen.cars.Where(c=>c.activeSelf))
				Console.WriteLine("car "+car.name);
			GUI.drawn.ForEach(Console.WriteLine);
			AudioSource.played.ForEach(s=>Console.WriteLine("sound "+s));
			if(Application.loadedLevel>=0)
			{
				Console.WriteLine("level "+Application.loadedLevel+" loaded");
				return;
			}
		}
		while((line=Console.ReadLine())!=null);
	}
}
