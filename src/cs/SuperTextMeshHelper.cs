/*
 * Provides shared resources for the text mesh code: loading all assets of one type from the
 * package holding STM data, lazily loading two default materials, and pooling materials so
 * sub-meshes with equal inputs share one instance. The data package is reference-counted, so
 * CreateSTMData and DestroySTMData are meant to be called in pairs. Pooled materials live in a
 * static list of entries with a use count; CreateShareMaterial finds or makes an entry and raises
 * its count, and DestroyShareMaterial lowers it and destroys the material at zero.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace cs {
    //✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰
    public static class SuperTextMeshHelper {
        static string ms_strSTMPath = "Base/STMData";
        static List<ShareMaterialInfo> ms_arrShareMaterialInfos = new List<ShareMaterialInfo>();
        static AssetObj ms_defaultUIMaterial = null;
        static AssetObj ms_defaultMaterial = null;
        //=====================================================================================================================================================
        /// <summary>需要CreateSTMData, DestroySTMData成对出现</summary>
        public static void CreateSTMData<T>(Dictionary<string, T> a_dictObjs) where T : Object {
            string strPackagePath = Singleton<AssetManager>.Get().GetPackageNameByMediaPath(ms_strSTMPath + "/");
            AssetPackage pack = Singleton<AssetManager>.Get().GetAssetPackage(strPackagePath, false);
            if (pack != null) {
                // 如果该包还没有加载, 需要创建AssetBundle加载
                pack.Load(false);
                // The reference is taken and assets are read only when loading has finished;
                // otherwise the package is unloaded again and the dictionary is left unchanged.
                if (pack.LoadState == EAssetLoadState.Done) {
                    pack.AddRef();

                    var arrRet = pack.assetBundle.LoadAllAssets<T>();
                    if (arrRet != null) {
                        for (int i = 0; i < arrRet.Length; i++) {
                            // Assets are keyed by object name, and Dictionary.Add throws if two
                            // loaded assets share a name or the dictionary already holds that key.
                            a_dictObjs.Add(arrRet[i].name, arrRet[i]);
                        }
                    }
                }
                else {
                    pack.Unload();
                }
            }
        }
        /// <summary>需要CreateSTMData, DestroySTMData成对出现</summary>
        public static void DestroySTMData(System.Collections.IDictionary a_dict) {
            // The dictionary is emptied first so it holds none of the package's assets once the
            // reference is released and the package unloaded.
            a_dict.Clear();
            string strPackagePath = Singleton<AssetManager>.Get().GetPackageNameByMediaPath(ms_strSTMPath + "/");
            AssetPackage pack = Singleton<AssetManager>.Get().GetAssetPackage(strPackagePath, false);
            if (pack != null) {
                pack.RemoveRef();
                pack.Unload();
            }
        }
        //=====================================================================================================================================================
        public static Material defaultUIMaterial {
            get {
                // The asset object is created on first access and cached; each read returns its
                // Obj cast to Material, which is null if the loaded object is not a Material.
                if (ms_defaultUIMaterial == null)
                    ms_defaultUIMaterial = Singleton<AssetManager>.Get().CreateObject("Engine/STM/DefaultSTMMaterials/UIDefault.mat", typeof(Material), false, false);
                return ms_defaultUIMaterial.Obj as Material;
            }
        }
        public static Material defaultMaterial {
            get {
                if (ms_defaultMaterial == null)
                    ms_defaultMaterial = Singleton<AssetManager>.Get().CreateObject("Engine/STM/DefaultSTMMaterials/Default.mat", typeof(Material), false, false);
                return ms_defaultMaterial.Obj as Material;
            }
        }
        //[[======================================================================================================================================
        class ShareMaterialInfo {
            public Material refMat;
            public Font refFont;
            public Texture refTex;
            public Texture refMask;
            public Vector2 maskTiling;
            public FilterMode refFilter;
            public bool bClip;
            public Material shareMaterial;
            public int refCount;
        }
        //......................................
        public static Material CreateShareMaterial(SubMeshData a_subMeshData, bool a_bClip) {
            Material retMaterial = null;

            int i = 0;
            var arrShareMaterialInfos = ms_arrShareMaterialInfos;
            for (; i < arrShareMaterialInfos.Count; ++i) {
                ShareMaterialInfo info = arrShareMaterialInfos[i];
                // Entries whose material was already destroyed elsewhere are purged; stepping i
                // back keeps the entry that slides into this slot from being skipped.
                if (info.shareMaterial == null) {
                    arrShareMaterialInfos.RemoveAt(i);
                    --i;
                    continue;
                }
                // Reuse needs equal material, texture, font, mask, filter mode and clip flag; two
                // sub-meshes that differ only in filter mode get separate materials.
                if (info.refMat == a_subMeshData.refMat && info.refTex == a_subMeshData.refTex && info.refFont == a_subMeshData.refFont && info.refMask == a_subMeshData.refMask && info.refFilter == a_subMeshData.refFilter && info.bClip == a_bClip) {
                    info.refCount++;
                    retMaterial = info.shareMaterial;
                    break;
                }
            }

            if (retMaterial == null) {
                ShareMaterialInfo info = new ShareMaterialInfo();
                info.bClip = a_bClip;
                info.refMat = a_subMeshData.refMat;
                info.refTex = a_subMeshData.refTex;
                info.refFont = a_subMeshData.refFont;
                info.refMask = a_subMeshData.refMask;
                info.refFilter = a_subMeshData.refFilter;
                info.shareMaterial = a_subMeshData.AsMaterial;
                // Clipped entries get stencil properties written onto the shared material, which
                // is why bClip is part of the match key.
                if (info.bClip) {
                    info.shareMaterial.SetInt("_Stencil", 1);
                    info.shareMaterial.SetInt("_StencilOp", 0);
                    info.shareMaterial.SetInt("_StencilComp", 3);
                    info.shareMaterial.SetInt("_StencilReadMask", 1);
                    info.shareMaterial.SetInt("_StencilWriteMask", 0);
                }

                arrShareMaterialInfos.Add(info);
                // A new entry starts with a count of one for this caller.
                info.refCount++;

                retMaterial = info.shareMaterial;
            }

            return retMaterial;
        }

        public static void DestroyShareMaterial(Material a_material) {
            for (int i = 0; i < ms_arrShareMaterialInfos.Count; ++i) {
                ShareMaterialInfo info = ms_arrShareMaterialInfos[i];
                // Each call releases one reference: two CreateShareMaterial calls with equal
                // inputs give one entry with count 2, the first release leaves 1 and the second
                // destroys the material and removes the entry. A material not in the pool is left
                // alone.
                if (info.shareMaterial == a_material) {
                    info.refCount--;
                    if (info.refCount <= 0) // 该共享材质已不再有人引用
                    {
                        Object.DestroyImmediate(info.shareMaterial);
                        ms_arrShareMaterialInfos.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        //=====================================================================================================================================================
    }
}
