using frame8.Logic.Misc.Visual.UI;
using frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter;
using frame8.ScrollRectItemsAdapter.Util;
using UnityEngine;
using UnityEngine.UI;

namespace cs
{
    /// <summary>
    /// IMPORTANT NOTES:
    /// 1. This class <b>should not cache ANY value of its children</b>. Views are created and destroyed/recycled on demand!
    /// 2. Use this class to create initialize references to any child UI components (<see cref="CollectViews"/>), and to update their state based on the item's model (<see cref="UpdateFromModel(ChatMessageModel)"/>)
    /// </summary>
    public class ChatMessageViewsHolder : BaseItemViewsHolder
    {
        /// <summary>
        /// Runtime state only. It is reset in CollectViews and set again on every
        /// UpdateViewsHolder.
        /// </summary>
        [System.NonSerialized]
        public bool expanded;

        [System.NonSerialized]
        public float nonExpandedSize;

        // Cached component 
        public ContentSizeFitter contentSizeFitter { get; private set; }
        public ExpandCollapseOnClick expandCollapseOnClickBehaviour;

        private GuiObject m_guiObject;
        public GuiObject Obj
        {
            get { return m_guiObject; }
        }

        /// <summary>
        /// Retrieve the views from the item's root <see cref="BaseItemViewsHolder.root"/> <see cref="Transform"/>. In this case, we need to
        /// initialize the references to the <see cref="GuiObject"/>, <see cref="ContentSizeFitter"/> and <see cref="ExpandCollapseOnClick"/> components
        /// </summary>
        public override void CollectViews()
        {
            base.CollectViews();
            // The GuiObject is set up as a Node with an empty name. If it is missing, an error is
            // logged and Obj stays null, which is what OnVisible then receives.
            GuiObject go = root.GetComponent<GuiObject>();
            if (go != null)
                go.Initialize(string.Empty, EGuiObjectType.Node, false);
            if (go == null)
            {
                Logger.Error("滚动控件：激活状态模板列表中，模板错误，找不到GuiObject组件");
            }
            m_guiObject = go;

            contentSizeFitter = root.GetComponent<ContentSizeFitter>();
            // The fitter starts disabled; only MarkForRebuild switches it on.
            if (contentSizeFitter)
                contentSizeFitter.enabled = false;
            expandCollapseOnClickBehaviour = root.GetComponent<ExpandCollapseOnClick>();
            // The root's height at collect time is the collapsed size until the adapter sets the
            // item's measured height in its twin pass.
            nonExpandedSize = root.rect.height;
            expanded = false;
        }

        // To mark that contentSizeFitter effect should be applied only when we need, and not every time (unless leaving the fitters active wouldn't really make any difference from the user's perspective)
        // we should also do things in <see cref="OnItemHeightChanged"/>. This method is called only when the "visual" size of the item should actually change (where "visual" means only that the ViewsHolder rect transform size changes, not the adapter's, but nevermind this).
        // For a video showing why we need to disable content size fitters when not needed, see https://www.youtube.com/watch?v=p1Ry0OY7AGE
        public override void MarkForRebuild()
        {
            base.MarkForRebuild();
            // Enabled so that the next layout pass measures the content. The adapter disables it
            // again once the new height has been handled.
            if (contentSizeFitter)
                contentSizeFitter.enabled = true;
        }

        /// <summary>
        /// Pushes the holder's expanded flag and collapsed size to the expand behaviour, and does
        /// nothing when that behaviour is absent.
        /// </summary>
        public void UpdateFromModel(ChatMessageModel model)
        {
            if (expandCollapseOnClickBehaviour)
            {
                expandCollapseOnClickBehaviour.expanded = expanded;
                expandCollapseOnClickBehaviour.nonExpandedSize = nonExpandedSize;
            }
        }
    }

}
