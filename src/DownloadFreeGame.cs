/*
 * When GameConfigs2015.mee is set, downloads the image at GameConfigs2015.DownLoadFreegameImg and,
 * if the request had no error and a Renderer exists, uses it as this object's main texture.
 */
using System.Collections;
using UnityEngine;

public class DownloadFreeGame : MonoBehaviour
{
	private void Awake()
	{
		if (GameConfigs2015.mee)
		{
			base.StartCoroutine(this.LoadImage());
		}
	}

	private void Start()
	{
	}

	private IEnumerator LoadImage()
	{
		WWW forImage = new WWW(GameConfigs2015.DownLoadFreegameImg);
		yield return forImage;
		if (forImage != null && forImage.error == null && base.transform.GetComponent<Renderer>())
		{
			base.transform.GetComponent<Renderer>().material.mainTexture = forImage.texture;
		}
		yield break;
	}

	private void Update()
	{
	}
}
