/*
 * A uGUI graphic that draws text through a TextGenerator, takes part in layout as an
 * ILayoutElement, and listens for font texture rebuilds through STMFontUpdateTracker. Its settings
 * live in one serialized TextData handed to the generator on enable; property setters write into
 * it and mark vertices, layout or font tracking dirty. Font tracking is deferred: changes set
 * m_bFontDirty, and in the PreRender pass of Rebuild the fonts the generator now uses are compared
 * with the last tracked list and re-registered if they differ. When a tracked font's texture is
 * rebuilt, FontTextureChanged invalidates the generator and regenerates the mesh at once or on the
 * next rebuild.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

namespace cs
{
    using Debug = UnityEngine.Debug;
    using Object = UnityEngine.Object;
    //..................................................
    //✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰
    public class TextGraphic : MaskableGraphic, ILayoutElement, IFontUpdateHandler {
        protected TextGraphic() {
            base.useLegacyMeshGeneration = false;
        }
        //[[======================================================================================================================================
        TextGenerator m_TextCache;
        /// <summary>
        /// When true, FontTextureChanged returns before invalidating the generator, so font texture
        /// rebuilds are ignored by this graphic.
        /// </summary>
        protected bool m_DisableFontTextureRebuiltCallback;
        //[[======================================================================================================================================
        public TextGenerator textGenerator { get { return this.m_TextCache ?? (this.m_TextCache = new TextGenerator()); } }
        public override Texture mainTexture
        {
            get
            {
                // Prefers the font material's texture, then the assigned material's texture, then
                // the Graphic default; each step checks for null so a missing font or material
                // falls through.
                if (font != null && font.material != null && font.material.mainTexture != null)
                {
                    return font.material.mainTexture;
                }

                if (m_Material != null)
                    return m_Material.mainTexture;

                return base.mainTexture;
            }
        }
        //[[======================================================================================================================================
        [SerializeField]
        // Font data for the text.
        TextData m_textData = TextData.defaultTextData;
        //[[======================================================================================================================================
        public Font font
        {
            get
            {
                return m_textData.font;
            }
            set
            {
                if (m_textData.font == value) return;
                m_textData.font = value;
                // SetAllDirty also marks font tracking dirty, so a new font is registered for
                // texture rebuild events on the next PreRender pass.
                SetAllDirty();
            }
        }
        //[[======================================================================================================================================
        [TextArea(3, 10)][SerializeField]
        protected string m_text = string.Empty;
        //[[======================================================================================================================================
        public virtual string text
        {
            get
            {
                return m_text;
            }
            set
            {
                // Null and empty are both stored as an empty string, and switching between them
                // does nothing; clearing the text marks vertices and font tracking dirty but not
                // layout, while new non-empty text marks all three.
                if (String.IsNullOrEmpty(value))
                {
                    if (String.IsNullOrEmpty(m_text))
                        return;
                    m_text = "";
                    SetVerticesDirty();
                    SetFontTrackDirty();
                }
                else if (m_text != value)
                {
                    m_text = value;
                    SetVerticesDirty();
                    SetLayoutDirty();
                    SetFontTrackDirty();
                }
            }
        }
        //[[======================================================================================================================================
        public bool supportRichText
        {
            get
            {
                return m_textData.richText;
            }
            set
            {
                if (m_textData.richText == value)
                    return;
                m_textData.richText = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }
        //[[======================================================================================================================================
        public bool resizeTextForBestFit
        {
            get
            {
                return m_textData.bestFit;
            }
            set
            {
                if (m_textData.bestFit == value)
                    return;
                m_textData.bestFit = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }
        //[[======================================================================================================================================
        public int resizeTextMinSize
        {
            get
            {
                return m_textData.minSize;
            }
            set
            {
                if (m_textData.minSize == value)
                    return;
                m_textData.minSize = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }
        //[[======================================================================================================================================
        public int resizeTextMaxSize
        {
            get
            {
                return m_textData.maxSize;
            }
            set
            {
                if (m_textData.maxSize == value)
                    return;
                m_textData.maxSize = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }
        //[[======================================================================================================================================
        public TextAnchor alignment
        {
            get
            {
                return m_textData.alignment;
            }
            set
            {
                if (m_textData.alignment == value)
                    return;
                m_textData.alignment = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }
        //[[======================================================================================================================================
        public bool alignByGeometry
        {
            get
            {
                return m_textData.alignByGeometry;
            }
            set
            {
                // Only vertices are marked dirty here; layout is left alone.
                if (m_textData.alignByGeometry == value)
                    return;
                m_textData.alignByGeometry = value;
                SetVerticesDirty();
            }
        }
        //[[======================================================================================================================================
        public int fontSize
        {
            get
            {
                return m_textData.fontSize;
            }
            set
            {
                if (m_textData.fontSize == value)
                    return;
                m_textData.fontSize = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }
        //[[======================================================================================================================================
        public HorizontalWrapMode horizontalOverflow
        {
            get
            {
                return m_textData.horizontalOverflow;
            }
            set
            {
                if (m_textData.horizontalOverflow == value)
                    return;
                m_textData.horizontalOverflow = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }
        //[[======================================================================================================================================
        public VerticalWrapMode verticalOverflow
        {
            get
            {
                return m_textData.verticalOverflow;
            }
            set
            {
                if (m_textData.verticalOverflow == value)
                    return;
                m_textData.verticalOverflow = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }
        //[[======================================================================================================================================
        public float lineSpacing
        {
            get
            {
                return m_textData.lineSpacing;
            }
            set
            {
                if (m_textData.lineSpacing == value)
                    return;
                m_textData.lineSpacing = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }
        public FontStyle fontStyle
        {
            get
            {
                return m_textData.fontStyle;
            }
            set
            {
                if (m_textData.fontStyle == value)
                    return;
                m_textData.fontStyle = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }
        //[[======================================================================================================================================
        protected bool m_bFontDirty;
        //[[======================================================================================================================================
        public float pixelsPerUnit {
            get {
                var localCanvas = canvas;
                if (!localCanvas)
                    return 1;
                // For dynamic fonts, ensure we use one pixel per pixel on the screen.
                if (!font || font.dynamic)
                    return localCanvas.scaleFactor;
                // For non-dynamic fonts, calculate pixels per unit based on specified font size relative to font object's own font size.
                if (m_textData.fontSize <= 0 || font.fontSize <= 0)
                    return 1;
                // Example: a non-dynamic font built at size 32 drawn at fontSize 16 gives 2; the
                // guard above returns 1 when either size is zero or negative, avoiding a division
                // by zero.
                return font.fontSize / (float)m_textData.fontSize;
            }
        }
        //[[======================================================================================================================================
        protected override void OnEnable() {
            this.maskable = false; // 设置这个组件不参与遮罩计算.STM的遮罩功能, 是通过设置材质的StencilRef参数来完成的. 配合STMFont不参与遮罩计算. 享受整体可以放在遮罩内的好处. 又省了DC.
            base.OnEnable();

            // The generator reads its settings from this TextData, so it is assigned before
            // Invalidate and GetAllFonts.
            this.textGenerator.textData = this.m_textData;
            //.............................................
            this.textGenerator.Invalidate();
            // The fonts found are stored so OnDisable and _TryRetrackFonts later untrack exactly
            // this list.
            this.textGenerator.GetAllFonts(this.m_arrLastTrackedFonts);
            STMFontUpdateTracker.TrackText(this.m_arrLastTrackedFonts, this);
        }
        //[[======================================================================================================================================
        protected List<Font> m_arrLastTrackedFonts = new List<Font>();
        //[[======================================================================================================================================
        protected override void OnDisable() {
            // Untracking with the stored list and then clearing it leaves the graphic registered
            // under no font while disabled; OnEnable collects and tracks them again.
            STMFontUpdateTracker.UntrackText(this.m_arrLastTrackedFonts, this);
            this.m_arrLastTrackedFonts.Clear();

            base.OnDisable();
        }
        //[[======================================================================================================================================
        public override void SetAllDirty() {
            base.SetAllDirty();
            SetFontTrackDirty();
        }
        //[[======================================================================================================================================
        public void SetFontTrackDirty() {
            // Inactive graphics are skipped; OnEnable retracks fonts itself when the graphic
            // becomes active.
            if (!IsActive()) {
                return;
            }

            this.m_bFontDirty = true;
            // Registering for graphic rebuild makes Rebuild run on the next canvas update, where
            // the flag is consumed.
            CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this);
        }
        //[[======================================================================================================================================
        public override void Rebuild(CanvasUpdate update) {
            // Fonts are retracked in the PreRender pass before base.Rebuild regenerates geometry,
            // and the flag is cleared after the retrack so each dirty marking leads to one check.
            if(update == CanvasUpdate.PreRender) {
                if (m_bFontDirty) {
                    this._TryRetrackFonts();
                    this.m_bFontDirty = false;
                }
            }

            base.Rebuild(update);
        }
        //[[======================================================================================================================================
        protected void _TryRetrackFonts() {
            // A pooled list holds the current fonts and is returned to ListPool at the end of the
            // method.
            var arrCurTrackedFonts = ListPool<Font>.Get();
            this.textGenerator.GetAllFonts(arrCurTrackedFonts);

            bool bNeedRetrackFonts = false;
            // Fonts differ when the counts differ or some current font is missing from the last
            // list. Example: last [A, B] and current [A, C] have equal counts, but C is not in the
            // last list, so the graphic is untracked from A and B and tracked under A and C.
            if(arrCurTrackedFonts.Count == m_arrLastTrackedFonts.Count) {
                for (int i = 0; i < arrCurTrackedFonts.Count; i++) {
                    if(!m_arrLastTrackedFonts.Contains(arrCurTrackedFonts[i])) {
                        bNeedRetrackFonts = true;
                        break;
                    }
                }
            }
            else {
                bNeedRetrackFonts = true;
            }

            if (bNeedRetrackFonts) {
                // Untrack runs before track, so a font in both lists still holds this graphic
                // after the swap.
                STMFontUpdateTracker.UntrackText(m_arrLastTrackedFonts, this);
                STMFontUpdateTracker.TrackText(arrCurTrackedFonts, this);

                m_arrLastTrackedFonts.Clear();
                m_arrLastTrackedFonts.AddRange(arrCurTrackedFonts);
            }

            ListPool<Font>.Release(arrCurTrackedFonts);
        }
        //[[======================================================================================================================================
        public void FontTextureChanged() {
            if (!this) { // this：使Unity对象通过==符号进行隐式转换从而判断是否是否已被销毁
                return;
            }
            if (m_DisableFontTextureRebuiltCallback) return;
            
            // The cached generation is invalidated before the active check, so an inactive graphic
            // drops it too.
            this.textGenerator.Invalidate();
            if (!IsActive()) {
                return;
            }
            //..........................................
            if (CanvasUpdateRegistry.IsRebuildingGraphics() || CanvasUpdateRegistry.IsRebuildingLayout())
                UpdateGeometry();
            else
                SetAllDirty();
        }
        //[[======================================================================================================================================
        protected override void UpdateGeometry()
        {
            // Without a font no mesh is generated and the canvas renderer keeps the mesh it
            // already has.
            if(font != null) {
                // The generator fills Graphic's shared workerMesh from the stored text, which is
                // then handed to the canvas renderer.
                this.textGenerator.GenerateTextMesh(this.m_text, this.gameObject, workerMesh);
                canvasRenderer.SetMesh(workerMesh);
            }
        }
        //[[======================================================================================================================================
        internal void AssignDefaultFont() {
            // Uses Unity's built-in Arial font; the font setter then marks everything dirty.
            font = Resources.GetBuiltinResource<Font>("Arial.ttf");
        }
        //[[======================================================================================================================================
        public static Vector2 GetTextAnchorPivot(TextAnchor anchor)
        {
            switch (anchor)
            {
                case TextAnchor.LowerLeft: return new Vector2(0, 0);
                case TextAnchor.LowerCenter: return new Vector2(0.5f, 0);
                case TextAnchor.LowerRight: return new Vector2(1, 0);
                case TextAnchor.MiddleLeft: return new Vector2(0, 0.5f);
                case TextAnchor.MiddleCenter: return new Vector2(0.5f, 0.5f);
                case TextAnchor.MiddleRight: return new Vector2(1, 0.5f);
                case TextAnchor.UpperLeft: return new Vector2(0, 1);
                case TextAnchor.UpperCenter: return new Vector2(0.5f, 1);
                case TextAnchor.UpperRight: return new Vector2(1, 1);
                default: return Vector2.zero;
            }
        }
        //[[======================================================================================================================================
        protected static Material s_DefaultText = null;
        //[[======================================================================================================================================
        #region ===塞部件.
        public virtual float minWidth { get { return 0; } }
        /// <summary>
        /// Preferred sizes come from the generator and are divided by pixelsPerUnit; for example a
        /// preferred width of 200 with a ratio of 2 reports 100.
        /// </summary>
        public virtual float preferredWidth { get { return this.textGenerator.GetPreferredWidth() / this.pixelsPerUnit; } }
        /// <summary>
        /// A flexible size of -1 tells the layout system this element takes no share of extra
        /// space.
        /// </summary>
        public virtual float flexibleWidth { get { return -1; } }

        //..............................
        public virtual float minHeight { get { return 0; } }
        public virtual float preferredHeight { get { return this.textGenerator.GetPreferredHeight() / this.pixelsPerUnit; } }
        public virtual float flexibleHeight { get { return -1; } }

        public virtual int layoutPriority { get { return 0; } }

        /// <summary>
        /// Nothing is computed here because the preferred sizes are read from the generator on
        /// demand.
        /// </summary>
        public virtual void CalculateLayoutInputHorizontal() {}
        public virtual void CalculateLayoutInputVertical() {}
        #endregion
    }
}
