using UnityEngine;

/// <summary>
/// The scenes the Player knows, built in code as the editor's scene files would hold them.
/// Components get their fields before their object wakes, as a loaded scene does.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("00_InitScene", BuildInitScene);
		Engine.RegisterScene("Demo", BuildDemo);
	}

	private static void BuildInitScene()
	{
		GameObject uiRoot = new GameObject("UI Root");
		new GameObject("Camera").transform.parent = uiRoot.transform;

		GameObject root = new GameObject("_InitScene");
		root.SetActive(false);
		InitScene initScene = root.AddComponent<InitScene>();
		initScene.m_LogoJP = Child(root, "Logo_JP");
		initScene.m_LogoSE = Child(root, "Logo_SE");
		initScene.m_LogoGL = Child(root, "Logo_GL");
		initScene.m_LogoRB = Child(root, "Logo_RB");
		initScene.m_PlayParkJingleSnd = root.AddComponent<AudioSource>();
		// Blank placeholder for the jingle: one second of silence.
		initScene.m_PlayParkJingleSnd.clip = AudioClip.Create("PlayParkJingle", 44100, 1, 44100, false);
		root.SetActive(true);
	}

	private static void BuildDemo()
	{
		new GameObject("VerifyAuthHttpRequest").AddComponent<VerifyAuthHttpRequest>();
		new GameObject("VerifyWalletPaymentHttpRequest").AddComponent<VerifyWalletPaymentHttpRequest>();
		new GameObject("VerifyPaymentHttpRequest").AddComponent<VerifyPaymentHttpRequest>();
		new GameObject("DemoController").AddComponent<DemoController>();
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
