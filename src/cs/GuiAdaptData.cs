/*
 * Holds per-phone screen settings: a name, a resolution and top and bottom interface offsets. The
 * settings are loaded once from an asset into a static instance and looked up by name or by exact
 * resolution.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;




namespace cs
{
	[Serializable]
	public class PhoneData
	{
		[Tooltip( "手机型号" )]
		public string name;
		[Tooltip( "分辨率-宽" )]
		public int width;
		[Tooltip( "分辨率-高" )]
		public int height;
		[Tooltip( "界面顶部偏移量" )]
		public float offsetTop;
		[Tooltip( "界面底部偏移量" )]
		public float offsetBottom;
	}


	public class GuiAdaptData : ScriptableObject
	{
		private static GuiAdaptData ms_instance = null;
		public List<PhoneData> allPhoneData;
		private static AssetObj ms_asset = null;

		public static GuiAdaptData Get()
		{
			if( ms_instance == null )
			{
				// If loading is not Done, Get returns null and leaves ms_instance unset, so a
				// later Get tries again.
				ms_asset = Singleton<AssetManager>.Get().CreateObject( "Engine/Setting/adapt.asset", typeof( GuiAdaptData ), false, false );
				if( ms_asset.LoadState != EAssetLoadState.Done )
				{
					return null;
				}

				ms_instance = ms_asset.Obj as GuiAdaptData;
			}
			return ms_instance;
		}

		public PhoneData GetPhoneDataByName( string a_strName )
		{
			if( allPhoneData != null )
			{
				for( int i = 0; i < allPhoneData.Count; ++i )
				{
					// A linear scan that returns the first entry with that name; any later
					// duplicates are never reached.
					if( allPhoneData[i].name == a_strName )
					{
						return allPhoneData[i];
					}
				}
			}

			return null;
		}

		public PhoneData GetPhoneDataByResolution( int a_nWidth,int a_nHeight )
		{
			if( allPhoneData != null )
			{
				for( int i = 0; i < allPhoneData.Count; ++i )
				{
					// Width and height must both match exactly; there is no nearest match, so an
					// unlisted resolution gives null.
					if( allPhoneData[i].width == a_nWidth &&
					    allPhoneData[i].height == a_nHeight )
					{
						return allPhoneData[i];
					}
				}
			}

			return null;
		}
	}
}
