/*
 * A component that keeps vertex and material dirty flags and queues itself with the
 * TextMeshUpdater singleton, which calls Rebuild to run UpdateGeometry and UpdateMaterial for each
 * set flag and then clear it; layout changes go to Unity's LayoutRebuilder.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

namespace cs
{
    using Debug = UnityEngine.Debug;
    using Object = UnityEngine.Object;
    //..................................................
    //✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰
    public class TextMesh : MonoBehaviour {
        private RectTransform m_RectTransform;
        public RectTransform rectTransform { get { return this.m_RectTransform ?? (this.m_RectTransform = this.GetComponent<RectTransform>()); } }
        //[[======================================================================================================================================
        private bool m_bVertsDirty = true;
        /// <summary>
        /// Both flags start true so the first Rebuild runs both update steps.
        /// </summary>
        private bool m_bMaterialDirty = true;

        public void OnEnable() {

        }
        public void OnDisable() {

        }

        public virtual void SetAllDirty() {
            this.SetLayoutDirty();
            this.SetVerticesDirty();
            this.SetMaterialDirty();
        }

        public virtual void SetLayoutDirty() {
            // Inactive or disabled components neither set flags nor queue themselves.
            if (!this.isActiveAndEnabled)
                return;

            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
        }

        public virtual void SetVerticesDirty() {
            if (!this.isActiveAndEnabled)
                return;

            this.m_bVertsDirty = true;
            // Registration is refused while the updater is processing its queue, so a call made
            // from inside Rebuild sets the flag but does not queue the component.
            MonoSingleton<TextMeshUpdater>.Get().RegisterTextMeshForRebuild(this);
        }

        public virtual void SetMaterialDirty() {
            if (!this.isActiveAndEnabled)
                return;

            this.m_bMaterialDirty = true;
            MonoSingleton<TextMeshUpdater>.Get().RegisterTextMeshForRebuild(this);
        }

        public void Rebuild() {
            // Each step runs only if its flag is set and clears that flag afterwards.
            if (this.m_bVertsDirty) {
                this.UpdateGeometry();
                this.m_bVertsDirty = false;
            }

            if (this.m_bMaterialDirty) {
                this.UpdateMaterial();
                this.m_bMaterialDirty = false;
            }
        }

        protected void UpdateGeometry() {

        }

        protected void UpdateMaterial() {

        }
    }
}
