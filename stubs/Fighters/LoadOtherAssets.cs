// Stand-in for outside code: the asset-bundle loader that shades the fighters (cubemaps and
// normal-map materials). No bundles exist here: a download is done at once, and an asset is what
// Resources.Load gives for its name and type (a blank placeholder).
using System.Collections.Generic;
using UnityEngine;

public static class LoadOtherAssets
{
	static HashSet<string> downloads = new HashSet<string>();
	static Dictionary<string, Object> assets = new Dictionary<string, Object>();

	/// <summary>
	/// A download is asked for as "name.assetbundle" and then polled as "name", so both forms
	/// name the same bundle.
	/// </summary>
	static string BundleName(string url)
	{
		return url.EndsWith(".assetbundle") ? url.Substring(0, url.Length - ".assetbundle".Length) : url;
	}

	public static void DownAssets(string url)
	{
		downloads.Add(BundleName(url));
	}

	public static bool IsAssetsWWWDone(string url)
	{
		return downloads.Contains(BundleName(url));
	}

	/// <summary>
	/// Every download is done the moment it is asked for.
	/// </summary>
	public static bool IsAllOtherAssetsWWWDone()
	{
		return true;
	}

	public static void LoadAsset(string bundle, string asset, System.Type type)
	{
		assets[BundleName(bundle)] = Resources.Load(asset, type);
	}

	public static bool IsAssetLoaded(string bundle, out Object asset)
	{
		return assets.TryGetValue(BundleName(bundle), out asset);
	}

	public static void ClearCache()
	{
		downloads.Clear();
		assets.Clear();
	}
}
