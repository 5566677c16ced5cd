/*
 * Answers Unity's late-binding sprite atlas requests from asset bundles. Init fills a table from
 * atlas tag to an ID string, using the asset path mapping entries with the "spriteatlas" suffix.
 * AddSAListener hooks RequestAtlas onto SpriteAtlasManager.atlasRequested. Each request for a
 * known tag then starts a coroutine that loads the atlas asynchronously and passes it to Unity's
 * callback. Init needs to run before requests arrive, otherwise they find no mapping and are
 * dropped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using SysaRix;
using SysaRix.JalriVio.ABResource;

namespace ElmeTia.ClientServices
{
    public class SpriteAtlasLoader : MonoBehaviour
    {

        /// <summary>
        /// Atlas tag to the ID string passed to AssetBundleManager.LoadAssetAsync; cleared and
        /// refilled by Init.
        /// </summary>
        Dictionary<string, string> m_SAName2SAIDStrs = new Dictionary<string, string>();

        public static SpriteAtlasLoader Instance;

        void OnEnable()
        {

        }

        void OnDisable()
        {

        }

        // Use this for initialization
        void Awake()
        {
            // The static Instance points at the last component to run Awake.
            Instance = this;
        }

        void RequestAtlas(string tag, Action<UnityEngine.U2D.SpriteAtlas> callback)
        {
            SysaRix.EG_Debuger.DebugHelper.Log("<SpriteAtlasLoader> load " + tag);
            string pSAIDStr = "";
            // Unknown tags and empty ID strings return without calling the callback, so Unity gets
            // no atlas for that tag.
            if (m_SAName2SAIDStrs.TryGetValue(tag, out pSAIDStr))
            {
                if (string.IsNullOrEmpty(pSAIDStr))
                {
                    return;
                }
                SysaRix.EG_Debuger.DebugHelper.Log("<SpriteAtlasLoader> DoLoadAsset " + tag + ", IDStr " + pSAIDStr);
                StartCoroutine(DoLoadAsset(callback, pSAIDStr));
            }
        }

        IEnumerator DoLoadAsset(System.Action<UnityEngine.U2D.SpriteAtlas> callback, string pSAIDStr)
        {
            var loader = AssetBundleManager.Instance.LoadAssetAsync(pSAIDStr, typeof(UnityEngine.U2D.SpriteAtlas));
            yield return loader;
            if (null != loader)
            {
                if (null != callback)
                {
                    callback(loader.Asset as UnityEngine.U2D.SpriteAtlas);
                }
                // The loader is disposed only after the atlas has been handed to the callback, and
                // also when there is no callback.
                loader.Dispose();
            }
        }

        public void Init()
        {
            m_SAName2SAIDStrs.Clear();
            AssetBundleManager.Instance.AssetPathMapping.GetDictMapBySuffix("spriteatlas", m_SAName2SAIDStrs);
            SysaRix.EG_Debuger.DebugHelper.Log("Init SpriteAtlasLoader");
        }

        public void AddSAListener()
        {
            SpriteAtlasManager.atlasRequested += RequestAtlas;
        }

        public void RemoveSAListener()
        {
            // Pairs with AddSAListener; until it is called, the static event keeps a reference to
            // this component.
            SpriteAtlasManager.atlasRequested -= RequestAtlas;
        }

    }
}
