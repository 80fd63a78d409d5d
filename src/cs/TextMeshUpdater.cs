/*
 * Collects text meshes that need rebuilding and rebuilds each one in Update, once per frame, then
 * empties the queue.
 */
using System;

using UnityEngine;
//..................................................
//✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰
namespace cs {
    using Debug = UnityEngine.Debug;
    using Object = UnityEngine.Object;
    //..................................................
    //✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰
    public class TextMeshUpdater : MonoSingleton<TextMeshUpdater> {
        /// <summary>
        /// IndexedSet keeps insertion order and AddUnique holds each mesh at most once, so repeated
        /// dirty calls in one frame queue a mesh only once.
        /// </summary>
        private readonly IndexedSet<TextMesh> m_arrRebuildQueue = new IndexedSet<TextMesh>();
        private bool m_bPerformingUpdate;

        public void Update() {
            // While this flag is set RegisterTextMeshForRebuild rejects new meshes with an error,
            // so the queue does not change during the loop.
            this.m_bPerformingUpdate = true;
            for (int i = 0; i < this.m_arrRebuildQueue.Count; ++i) {
                // An exception from one mesh is logged against its transform and the loop goes on
                // with the rest.
                try {
                    TextMesh graphic = this.m_arrRebuildQueue[i];
                    if (graphic != null) {
                        graphic.Rebuild();
                    }
                }
                catch (Exception e) {
                    Debug.LogException(e, this.m_arrRebuildQueue[i].transform);
                }
            }

            this.m_arrRebuildQueue.Clear();
            this.m_bPerformingUpdate = false;
        }

        public bool RegisterTextMeshForRebuild(TextMesh a_textMesh) {
            if (this.m_bPerformingUpdate) {
                Debug.LogError(string.Format("Trying to add {0} for graphic rebuild while we are already inside a graphic rebuild loop. This is not supported.", a_textMesh));
                return false;
            }

            return this.m_arrRebuildQueue.AddUnique(a_textMesh);
        }

        protected override void _Initialize() {
        }

        protected override void _Clear() {
        }
    }
}
