using UnityEngine;


[RequireComponent(typeof(Camera))]
public class QCARBehaviour : QCARAbstractBehaviour
{
 	private QCARBehaviour()
	{
		#if UNITY_ANDROID && !UNITY_EDITOR
		mAndroidUnityPlayer = new AndroidUnityPlayer();
		#endif
	}
}
