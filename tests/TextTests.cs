/*
 * Tests the UI and mesh text components by driving them one frame at a time with
 * FrameLoop.RunFrame. CountingText counts geometry rebuilds, so a test can measure which property
 * changes and font-texture updates cause a rebuild. The other tests cover the font update
 * tracker's subscribe and unsubscribe rules, the text mesh rebuild queue, reference counting of
 * shared materials, STM data loaded through TempAssets, and components built from prefabs
 * registered with AssetBundle.Provide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using cs;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Counts UpdateGeometry calls and still runs the base rebuild, so the drawn output is
    /// unchanged.
    /// </summary>
    public class CountingText : TextGraphic
    {
        public int m_nBuilds;

        protected override void UpdateGeometry()
        {
            m_nBuilds++;
            base.UpdateGeometry();
        }
    }

    public class TextTests : IDisposable
    {
        /// <summary>
        /// Counts FontTextureChanged notifications so the tracker's fan-out can be checked per
        /// handler.
        /// </summary>
        private class Handler : IFontUpdateHandler
        {
            public int m_nCalls;

            public void FontTextureChanged()
            {
                m_nCalls++;
            }
        }

        /// <summary>
        /// Clears FrameLoop so components made in one test do not keep updating in the next.
        /// </summary>
        public void Dispose()
        {
            FrameLoop.Clear();
        }

        /// <summary>
        /// The 200 by 40 rect and size 20 are what the wrap and preferred-size assertions below
        /// depend on.
        /// </summary>
        private static CountingText _Text(GameObject a_parent, Font a_font, string a_strText)
        {
            GameObject go = new GameObject("text", typeof(RectTransform));
            go.transform.SetParent(a_parent.transform, false);
            ((RectTransform)go.transform).sizeDelta = new Vector2(200f, 40f);
            CountingText text = go.AddComponent<CountingText>();
            text.font = a_font;
            text.fontSize = 20;
            text.text = a_strText;
            return text;
        }

        [Fact]
        public void TextGraphicRebuildsOnRealChangesAndWhenATrackedFontTextureIsRebuilt()
        {
            Font font = new Font();
            Font other = new Font();
            GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
            CountingText a = _Text(canvas, font, "ab");
            CountingText b = _Text(canvas, font, "ab");
            // The first frame does the initial build, so later counts measure only the effect of
            // each change.
            FrameLoop.RunFrame(0.1f);
            // Runs an action, then one frame, and returns how many times a rebuilt its geometry.
            Func<Action, int> rebuilds = act =>
            {
                int before = a.m_nBuilds;
                act();
                FrameLoop.RunFrame(0.1f);
                return a.m_nBuilds - before;
            };

            // Assigning values equal to the current ones must cause no rebuild.
            Assert.Equal(0, rebuilds(() => { a.text = "ab"; a.font = font; a.fontSize = 20; a.lineSpacing = 1f; }));
            Assert.Equal(1, rebuilds(() => a.text = "ba"));
            // b's new glyphs rebuild the font texture during the canvas update: a rebuilds at once
            Assert.Equal(1, rebuilds(() => b.text = "xy"));
            // Adding a new glyph to the tracked font notifies a, and a rebuilds once.
            Assert.Equal(1, rebuilds(() => font.RequestCharactersInTexture("z", 20, FontStyle.Normal)));

            // After this switch, a should follow only the other font.
            rebuilds(() => a.font = other);
            // Changes to the old font give 0 rebuilds and changes to the new font give 1.
            Assert.Equal((0, 1), (rebuilds(() => font.RequestCharactersInTexture("w", 20, FontStyle.Normal)), rebuilds(() => other.RequestCharactersInTexture("w", 20, FontStyle.Normal))));
            a.enabled = false;
            // A disabled text ignores texture changes in its font.
            Assert.Equal(0, rebuilds(() => other.RequestCharactersInTexture("v", 20, FontStyle.Normal)));
        }

        [Fact]
        public void TextGraphicReportsPreferredSizesInCanvasUnits()
        {
            GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
            canvas.GetComponent<Canvas>().scaleFactor = 2f;
            CountingText text = _Text(canvas, new Font(), "abc\nd");
            text.lineSpacing = 1.5f;
            FrameLoop.RunFrame(0.1f);
            // The asserted figures fit 10 units per character at size 20. Three characters give a
            // width of 30, and two lines of 20 at spacing 1.5 give a height of 60. The canvas
            // scale factor of 2 does not double these.
            Assert.Equal((30f, 60f), (text.preferredWidth, text.preferredHeight));

            Font bitmap = new Font();
            bitmap.dynamic = false;
            bitmap.fontSize = 40;
            text.font = bitmap;
            // Switching to a non-dynamic font with fontSize 40 leaves the asserted sizes
            // unchanged.
            Assert.Equal((30f, 60f), (text.preferredWidth, text.preferredHeight));
        }

        [Fact]
        public void WrappedTextBreaksAtSpacesWithinTheRectWidth()
        {
            // The 43 characters at 10 units each give the unwrapped preferred width of 430. Two
            // 10-letter words and a space need 210, which exceeds the 200 width, so each word gets
            // its own line: 4 lines of 20 give a height of 80.
            CountingText text = _Text(new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)), new Font(), "aaaaaaaaaa bbbbbbbbbb cccccccccc dddddddddd");
            FrameLoop.RunFrame(0.1f);
            Assert.Equal((430f, 80f), (text.preferredWidth, text.preferredHeight));
            text.horizontalOverflow = HorizontalWrapMode.Overflow;
            // Without wrapping the whole string stays on one line of height 20.
            Assert.Equal(20f, text.preferredHeight);
        }

        [Fact]
        public void FontTrackerSubscribesWithTheFirstTextAndUnsubscribesWithTheLast()
        {
            Font f1 = new Font();
            Font f2 = new Font();
            List<Font> first = new List<Font> { f1 };
            List<Font> second = new List<Font> { f2 };
            Handler h1 = new Handler();
            Handler h2 = new Handler();
            // A null font list is accepted without error.
            STMFontUpdateTracker.TrackText(null, h1);
            STMFontUpdateTracker.TrackText(new List<Font> { f1, f2 }, h1);
            STMFontUpdateTracker.TrackText(first, h2);
            STMFontUpdateTracker.TrackText(first, h2);
            f1.RequestCharactersInTexture("a", 10, FontStyle.Normal);
            Assert.Equal((1, 1), (h1.m_nCalls, h2.m_nCalls));

            STMFontUpdateTracker.UntrackText(first, h1);
            STMFontUpdateTracker.UntrackText(first, h2);
            f1.RequestCharactersInTexture("b", 10, FontStyle.Normal);
            f2.RequestCharactersInTexture("b", 10, FontStyle.Normal);
            Assert.Equal((2, 1), (h1.m_nCalls, h2.m_nCalls));

            STMFontUpdateTracker.UntrackText(second, h1);
            STMFontUpdateTracker.TrackText(first, h2);
            f1.RequestCharactersInTexture("c", 10, FontStyle.Normal);
            // h2 is tracked again, gets one more f1 notification, and is then untracked.
            STMFontUpdateTracker.UntrackText(first, h2);
            Assert.Equal((2, 2), (h1.m_nCalls, h2.m_nCalls));
        }

        [Fact]
        public void TextMeshUpdaterQueuesEachActiveMeshOncePerFrame()
        {
            cs.TextMesh mesh = new GameObject("mesh", typeof(RectTransform)).AddComponent<cs.TextMesh>();
            cs.TextMesh hidden = new GameObject("hidden", typeof(RectTransform)).AddComponent<cs.TextMesh>();
            hidden.gameObject.SetActive(false);
            TextMeshUpdater updater = MonoSingleton<TextMeshUpdater>.Get();
            mesh.SetAllDirty();
            hidden.SetAllDirty();
            // In the same frame, a second registration of the active mesh returns false, while the
            // inactive mesh's registration returns true.
            Assert.Equal((false, true), (updater.RegisterTextMeshForRebuild(mesh), updater.RegisterTextMeshForRebuild(hidden)));
            FrameLoop.RunFrame(0.1f);
            // After a frame the active mesh registers with a result of true again.
            Assert.True(updater.RegisterTextMeshForRebuild(mesh));
        }

        [Fact]
        public void ShareMaterialIsSharedByEqualSubMeshesAndDestroyedWithTheLastReference()
        {
            Material mat = new Material();
            Texture tex = new Texture();
            SubMeshData data = new SubMeshData { refMat = mat, refTex = tex };
            Material shared = SuperTextMeshHelper.CreateShareMaterial(data, false);
            Material clipped = SuperTextMeshHelper.CreateShareMaterial(data, true);
            Material otherTex = SuperTextMeshHelper.CreateShareMaterial(new SubMeshData { refMat = mat, refTex = new Texture() }, false);
            Assert.Same(shared, SuperTextMeshHelper.CreateShareMaterial(new SubMeshData { refMat = mat, refTex = tex }, false));
            Assert.True(shared != clipped && shared != otherTex);
            // The clipped variant sets _StencilComp to 3, while the unclipped one has 0.
            Assert.Equal((tex, 3f, 0f), (shared.mainTexture, clipped.GetFloat("_StencilComp"), shared.GetFloat("_StencilComp")));

            SuperTextMeshHelper.DestroyShareMaterial(shared);
            Assert.True(shared != null);
            // Two creations need two destroys. The material compares equal to null only after the
            // second, through UnityEngine.Object's equality.
            SuperTextMeshHelper.DestroyShareMaterial(shared);
            Assert.True(shared == null);
            UnityEngine.Object.DestroyImmediate(clipped);
            Material again = SuperTextMeshHelper.CreateShareMaterial(data, true);
            // After the clipped material is destroyed directly, a new request builds a fresh
            // material instead of returning the destroyed one.
            Assert.True(again != null && !ReferenceEquals(again, clipped));
            SuperTextMeshHelper.DestroyShareMaterial(again);
            SuperTextMeshHelper.DestroyShareMaterial(otherTex);
        }

        [Fact]
        public void STMDataLoadsItsPackageByNameAndReleasesIt()
        {
            using (TempAssets assets = new TempAssets())
            {
                Dictionary<string, TextAsset> dict = new Dictionary<string, TextAsset>();
                SuperTextMeshHelper.CreateSTMData(dict);
                // With no STMData files present, the dictionary stays empty.
                Assert.Empty(dict);

                assets.Write("Media/Base/STMData/pugong.txt", "q");
                SuperTextMeshHelper.CreateSTMData(dict);
                // The entry is keyed by the file name without its extension.
                Assert.Equal("q", Encoding.UTF8.GetString(dict["pugong"].bytes));
                SuperTextMeshHelper.DestroySTMData(dict);
                Assert.Empty(dict);
                // Releasing the data also unloads the Base/STMData package.
                Assert.Equal(EAssetLoadState.Invalid, Singleton<AssetManager>.Get().GetAssetPackage("Base/STMData", false).LoadState);
            }
        }

        [Fact]
        public void SortingOrderIsAppliedOnEnable()
        {
            GameObject go = new GameObject("stm", typeof(MeshRenderer));
            // The object is kept inactive so the settings made below take effect when it is
            // enabled.
            go.SetActive(false);
            STMChangeSortingOrder order = go.AddComponent<STMChangeSortingOrder>();
            order.sortingOrder = 7;
            order.sortingLayer = "Top";
            go.SetActive(true);
            Assert.Equal((7, "Top"), (go.GetComponent<Renderer>().sortingOrder, go.GetComponent<Renderer>().sortingLayerName));
            // Adding the component to an object without a Renderer must not throw.
            new GameObject("bare").AddComponent<STMChangeSortingOrder>();
        }

        [Fact]
        public void TestSTM3DSetsTheTextsOfItsTwoObjects()
        {
            using (TempAssets assets = new TempAssets())
            {
                TempAssets.Prefab("Main/Battle/Camera/Test3DText.prefab", typeof(SuperTextMesh));
                new GameObject("test").AddComponent<TestSTM3D>();
                FrameLoop.RunFrame(0.1f);
                Transform root = GameObject.Find("Test3DText").transform.parent;
                Assert.Equal(2, root.childCount);
                // The two instances under one parent get texts that differ only in their name
                // value, 30 and 31.
                Assert.Equal(("<q=pugong,name=30>", "<q=pugong,name=31>"), (root.GetChild(0).GetComponent<SuperTextMesh>().text, root.GetChild(1).GetComponent<SuperTextMesh>().text));
            }
        }

        [Fact]
        public void SceneMaskPushesItsColourToTheParallaxEachFrame()
        {
            using (TempAssets assets = new TempAssets())
            {
                TempAssets.Prefab("Main/Battle/Camera/BattleCamera.prefab", typeof(Camera));
                TempAssets.Prefab("Main/Battle/Scene/Field.prefab", typeof(FreeParallax));
                D2ChangeSceneMask mask = new GameObject("mask").AddComponent<D2ChangeSceneMask>();
                mask.color = Color.red;
                FrameLoop.RunFrame(0.1f);
                D2Scene scene = new D2Scene();
                scene.Init("Main/Battle/Scene/Field.prefab", Vector3Int.zero, Vector3Int.zero);
                FrameLoop.RunFrame(0.1f);
                // The colours are read after frames run, so each shows what the mask pushed during
                // the latest frame.
                Color first = scene.parallax.maskColor;
                mask.color = Color.blue;
                FrameLoop.RunFrame(0.1f);
                Color second = scene.parallax.maskColor;
                // The scene is destroyed before the assertions, so a failed assertion cannot leave
                // it alive.
                scene.Destroy();
                Assert.Equal((Color.red, Color.blue), (first, second));
            }
        }

        [Fact]
        public void MemoryTestButtonCollectsGarbage()
        {
            new GameObject("mem").AddComponent<testMem>();
            // GC.CollectionCount(2) counts generation-2 collections, which a full collection
            // increases.
            int before = System.GC.CollectionCount(2);
            GUILayout.pressedButton = "GC";
            FrameLoop.RunFrame(0.1f);
            Assert.True(System.GC.CollectionCount(2) > before);
            // The pressed button is consumed during the frame.
            Assert.Null(GUILayout.pressedButton);
        }
    }
}
