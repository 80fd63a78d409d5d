/*
 * Arranges four card slots and shifts the cards around the one being dragged. Start finds Card1 to
 * Card4 and stores their positions as slot positions. Each frame, Update parks any card whose
 * group's userDataString has become non-empty in an idle list, and the first held card pushes its
 * neighbours sideways through StepExtrusion. After a 0.5 s countdown that pauses while a card is
 * held, StepAdd appends the idle cards and bumps the cards after the gap, and StepCollision chains
 * the bump down the list. StepMove then eases each card whose CardDrag allows it toward its
 * target.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

namespace cs
{
    /// <summary>
    /// Per-slot state shared by CardExtrusion's steps. diff is the card's index in the slot list
    /// after each StepAdd and also scales its easing time. nearIDs holds the diff values a held
    /// card may push, with entries on a removed card's side replaced by -1. boundtime counts time
    /// since the card's bump while in ADD. nextObj links to the card one index lower.
    /// </summary>
    public class CardObject
    {
        #region 公共属性
        /// <summary>
        /// 卡牌容器控件
        /// </summary>
        public GuiControl cardGroup;

        /// <summary>
        /// 拖拽脚本
        /// </summary>
        public CardDrag dragComponent;

        /// <summary>
        /// 当前速度
        /// </summary>
        public Vector3 velocity;

        /// <summary>
        /// 目标位置
        /// </summary>
        public Vector3 targetPosition;

        /// <summary>
        /// 卡槽位置
        /// </summary>
        public Vector3 slotPosition;

        /// <summary>
        /// 偏移量
        /// </summary>
        public int diff;

        /// <summary>
        /// 影响区列表
        /// </summary>
        public List<int> nearIDs;

        /// <summary>
        /// 与渲染层伪碰撞最近时间
        /// </summary>
        public float boundtime;

        /// <summary>
        /// 记录添加状态
        /// </summary>
        public EStep eStep;

        /// <summary>
        /// 前一个卡牌
        /// </summary>
        public CardObject nextObj;

        /// <summary>
        /// 碰撞偏移
        /// </summary>
        public bool bCollision;
        #endregion
    }

    public class CardExtrusion : MonoBehaviour
    {
        /// <summary>
        /// State of the re-add countdown run by StepTimer.
        /// </summary>
        private enum ETimerState
        {
            START = 0,
            STOP,
        }

        /// <summary>
        /// Vertical distance from its slot, in world units, within which a held card still pushes
        /// its neighbours.
        /// </summary>
        public float Bound = 30f;
        public Vector3 AddCardPos = new Vector3(500f, -6f, 0f);
        public float MoveOffset = 6f; // 水平方向移动偏移

        /// <summary>
        /// Seconds counted toward the 0.5 s re-add. Stopping the timer keeps this value, so a
        /// paused countdown resumes where it left off.
        /// </summary>
        private float m_time;
        private List<int> m_listStill;
        /// <summary>
        /// Slot positions stored in Start by index. StepAdd reassigns them in list order, so the
        /// cards always fill from the first slot.
        /// </summary>
        private List<Vector3> m_listSlotPos;
        /// <summary>
        /// Cards currently in slots, kept in slot order after each StepAdd.
        /// </summary>
        List<CardObject> m_listSlot;
        /// <summary>
        /// Removed cards waiting for StepAdd to append them again.
        /// </summary>
        List<CardObject> m_listIdle;
        private ETimerState m_eTimerState;
        /// <summary>
        /// Index in m_listSlot of the held card, or -1.
        /// </summary>
        private int m_downIndex;

        private GuiControl m_group;
        private LuaFunction m_onAddCard;     // 新添加到卡组中的牌的回调事件


        public LuaFunction OnAddCard
        {
            get { return m_onAddCard; }
            set
            {
                if (m_onAddCard != null)
                {
                    m_onAddCard.Dispose();
                    m_onAddCard = null;
                }

                m_onAddCard = value;
            }
        }

        /// <summary>
        /// 添加卡牌结束回调，每次添加都必须调用该回调
        /// </summary>
        public void AddCardFinishHandle()
        {
            for (var i = 0; i < m_listSlot.Count; i++)
            {
                m_listSlot[i].eStep = EStep.NONE;
            }
        }

        public void Awake()
        {
            m_downIndex = -1;
            m_eTimerState = ETimerState.STOP;
            m_group = GetComponent<GuiControl>();
            // Set to 0 here and again at the end of each StepAdd.
            m_group.userDataInt = 0;
        }

        public void OnDestroy()
        {
            // Going through the setter disposes the Lua callback.
            OnAddCard = null;
        }

        public void Start()
        {
            // At first, every card lists all four indices as neighbours.
            int[] allCount = new int[] { 0, 1, 2, 3 };

            m_listStill = new List<int>();
            m_listSlotPos = new List<Vector3>();
            m_listSlot = new List<CardObject>();
            m_listIdle = new List<CardObject>();

            for (int i = 1; i <= 4; ++i)
            {
                CardObject data = new CardObject();
                string name = "Card" + i.ToString();
                // GameObject.Find returns null for a missing name, so Card1 to Card4 must all
                // exist and carry a GuiControl.
                data.cardGroup = GameObject.Find(name).GetComponent<GuiControl>();
                data.dragComponent = data.cardGroup.GetComponentInChildren<CardDrag>();
                data.velocity = Vector3.zero;
                data.slotPosition = data.cardGroup.transform.position;
                data.targetPosition = data.slotPosition;
                data.diff = i - 1;
                data.nearIDs = new List<int>();
                data.nearIDs.AddRange(allCount);
                data.eStep = EStep.NONE;
                data.nextObj = null;

                m_listSlotPos.Add(data.slotPosition);
                m_listSlot.Add(data);
            }
        }

        public void ChangeNearIDs(CardObject a_card)
        {
            // Runs before a card leaves its slot: every other card loses the indices at and beyond
            // the removed card's side, so a held card no longer pushes across the gap. Example:
            // removing diff 1 from {0,1,2,3} leaves {0,-1,-1,-1} on diff 0 and {-1,-1,2,3} on
            // diffs 2 and 3. Diffs are not renumbered until StepAdd.
            for (int i = 0; i < m_listSlot.Count; i++)
            {
                CardObject data = m_listSlot[i];
                if (data.diff != a_card.diff)
                {
                    for (int j = 0; j < data.nearIDs.Count; j++)
                    {
                        if (data.diff > a_card.diff)
                        {
                            if (data.nearIDs[j] <= a_card.diff)
                            {
                                data.nearIDs[j] = -1;
                            }
                        }
                        else
                        {
                            if (data.nearIDs[j] >= a_card.diff)
                            {
                                data.nearIDs[j] = -1;
                            }
                        }
                    }
                }
            }
        }

        public void GetCollision()
        {
            for (int i = 0; i < m_listSlot.Count; i++)
            {

            }
        }

        // Update is called once per frame 
        public void Update()
        {
            for (int i = 0; i < m_listSlot.Count; i++)
            {
                GuiControl cardGroup = m_listSlot[i].cardGroup;
                CardDrag dragComponent = m_listSlot[i].dragComponent;

                // 将空卡容器移除
                if (cardGroup.userDataString.Length > 0)
                {
                    // A non-empty userDataString marks the card as released or changed. The flag
                    // is cleared, the card is parked in m_listIdle and the countdown restarts from
                    // 0.
                    Logger.LogEx("buff", "卡牌释放或者切牌----->{0}", i);
                    cardGroup.userDataString = string.Empty;

                    m_eTimerState = ETimerState.START;
                    m_time = 0f;
                    m_listIdle.Add(m_listSlot[i]);
                    ChangeNearIDs(m_listSlot[i]);
                    // The loop removes from the list it is iterating, which is why it breaks here;
                    // at most one card leaves per frame.
                    m_listSlot.RemoveAt(i);
                    break;
                }

                // Cards still in their ADD bump are skipped, so StepAdd and StepCollision keep
                // control of their targets.
                if (m_listSlot[i].eStep != EStep.ADD)
                {
                    // The first held card stops the countdown and pushes its neighbours. The break
                    // leaves the later cards' targets unchanged.
                    if (dragComponent.State == EComponetState.DOWN || dragComponent.State == EComponetState.RETURN || dragComponent.State == EComponetState.CHANGE)
                    {
                        m_eTimerState = ETimerState.STOP;

                        m_downIndex = i;
                        StepExtrusion();
                        break;
                    }

                    // Resumes a countdown paused by an earlier hold; m_time is only above 0 after
                    // a removal has started it.
                    if (m_time > 0)
                    {
                        m_eTimerState = ETimerState.START;
                    }

                    m_downIndex = -1;
                    if (m_listSlot[i].eStep == EStep.NONE)
                    {
                        // Cards not being added head back to their own slot.
                        m_listSlot[i].targetPosition = m_listSlot[i].slotPosition;
                    }
                }
            }
            // StepTimer runs after the scan, so a hold seen this frame has already stopped it.
            StepTimer();

            for (int i = 0; i < m_listSlot.Count; i++)
            {
                if (m_listSlot[i].eStep == EStep.ADD)
                {
                    StepCollision(m_listSlot[i]);

                    // StepAdd sets boundtime to -10000, and StepCollision sets it to 0 at the
                    // card's first bump, so the 0.1 s window opens only after a bump. A card that
                    // is never bumped stays in ADD until AddCardFinishHandle.
                    m_listSlot[i].boundtime += Time.deltaTime;
                    if (m_listSlot[i].boundtime >= 0.1f)
                    {
                        m_listSlot[i].boundtime = 0;
                        m_listSlot[i].eStep = EStep.NONE;
                        m_listSlot[i].nextObj = null;
                    }
                }
            }

            for (int i = 0; i < m_listSlot.Count; i++)
            {
                // A card cleared by ChangeCardToDown stays out of this loop until its return in
                // CardDrag finishes.
                if (m_listSlot[i].dragComponent.isExtrusion)
                {
                    StepMove(m_listSlot[i]);
                }
            }
        }

        private void StepExtrusion()
        {
            CardObject cardObj = m_listSlot[m_downIndex];
            // Only the vertical distance from the slot counts. With Bound 30, a card held 25 units
            // away pushes its neighbours; one held 40 units away lets them go back.
            float distanceY = Mathf.Abs((cardObj.cardGroup.transform.position - cardObj.slotPosition).y);

            if (distanceY < Bound)
            {
                if (cardObj.dragComponent.State == EComponetState.DOWN || cardObj.dragComponent.State == EComponetState.RETURN || cardObj.dragComponent.State == EComponetState.CHANGE)
                {
                    // 挤压偏移
                    for (int i = 0; i < m_listSlot.Count; ++i)
                    {
                        if (i != m_downIndex)
                        {
                            for (int j = 0; j < cardObj.nearIDs.Count; j++)
                            {
                                // Neighbours still listed in the held card's nearIDs move to their
                                // slot plus CalculateOffset of their index distance. With
                                // MoveOffset 6, the next card gets +5.5 and the previous one -5.5.
                                if (m_listSlot[i].diff == cardObj.nearIDs[j])
                                {
                                    m_listSlot[i].targetPosition = m_listSlot[i].slotPosition;
                                    m_listSlot[i].targetPosition.x += CalculateOffset(i - m_downIndex);
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < m_listSlot.Count; ++i)
                    {
                        if (i != m_downIndex)
                        {
                            for (int j = 0; j < cardObj.nearIDs.Count; j++)
                            {
                                if (m_listSlot[i].diff == cardObj.nearIDs[j])
                                {
                                    m_listSlot[i].targetPosition = m_listSlot[i].slotPosition;
                                    break;
                                }
                            }
                        }
                    }
                }

            }
            else
            {
                // Beyond Bound, the neighbours return to their own slots.
                for (int i = 0; i < m_listSlot.Count; ++i)
                {
                    if (i != m_downIndex)
                    {
                        for (int j = 0; j < cardObj.nearIDs.Count; j++)
                        {
                            if (m_listSlot[i].diff == cardObj.nearIDs[j])
                            {
                                m_listSlot[i].targetPosition = m_listSlot[i].slotPosition;
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void StepAdd()
        {
            m_listStill.Clear();

            int[] allCount = new int[] { 0, 1, 2, 3 };
            // nIndex becomes the first index whose diff no longer matches its position, which is
            // the first gap; with no gap it ends equal to the slot count. Example: diffs {0,2,3}
            // give 1.
            int nIndex = 0;
            for (int i = 0; i < m_listSlot.Count; i++)
            {
                if (m_listSlot[i].diff != i)
                {
                    nIndex = i;
                    break;
                }
                nIndex++;
            }

            // Idle cards are appended in removal order and re-enabled for StepMove, and OnAddCard
            // is called for each group.
            for (int i = 0; i < m_listIdle.Count; i++)
            {
                m_listSlot.Add(m_listIdle[i]);
                m_listIdle[i].dragComponent.isExtrusion = true;
                if (OnAddCard != null)
                {
                    OnAddCard.Call(m_listIdle[i].cardGroup);
                }
            }

            for (int i = 0; i < m_listSlot.Count; i++)
            {
                // Raising each root in list order makes the sibling order follow the new slot
                // order.
                m_listSlot[i].dragComponent.OnFloatUp();
                // Slots are reassigned by index, so the remaining cards close the gap and the
                // added ones take the last slots.
                m_listSlot[i].slotPosition = m_listSlotPos[i];
                m_listSlot[i].targetPosition = m_listSlot[i].slotPosition;
                m_listSlot[i].bCollision = false;

                m_listSlot[i].diff = i;
                // Cards from the gap onward start a bump, with the target moved toward lower x by
                // CalculateOffset(count - diff). With four cards and MoveOffset 6, diffs 1, 2 and
                // 3 move by 1.5, 4 and 5.5, while diff 0 gets -2 and so moves toward higher x.
                if (m_listSlot[i].diff >= nIndex)
                {
                    m_listSlot[i].bCollision = true;
                    m_listSlot[i].targetPosition.x -= CalculateOffset(m_listSlot.Count - m_listSlot[i].diff);
                }

                m_listSlot[i].nearIDs.Clear();
                m_listSlot[i].nearIDs.AddRange(allCount);
                m_listSlot[i].boundtime = -10000f;
                m_listSlot[i].eStep = EStep.ADD;

                if (i > 0)
                {
                    // Each card is linked to the one before it, which StepCollision bumps in turn.
                    m_listSlot[i].nextObj = m_listSlot[i - 1];
                }
            }

            m_listIdle.Clear();
            m_group.userDataInt = 0;
        }

        // 水平方向偏移
        private float CalculateOffset(int a_offset)
        {
            // Returns sign(n)·(MoveOffset - n²/2), with 0 counted as positive. For MoveOffset 6, n
            // = ±1 gives ±5.5, ±2 gives ±4, ±3 gives ±1.5 and 4 gives -2, so nearer cards move
            // further.
            int s = a_offset < 0 ? -1 : 1;
            float offset = MoveOffset - 0.5f * a_offset * a_offset;
            return s * offset;
        }

        private void StepTimer()
        {
            // Counts only while started. Reaching 0.5 s stops the timer, resets it and runs
            // StepAdd once.
            if (m_eTimerState == ETimerState.START)
            {
                m_time += Time.deltaTime;
                if (m_time >= 0.5f)
                {
                    m_time = 0;
                    m_eTimerState = ETimerState.STOP;

                    StepAdd();
                }
            }
        }

        private void StepMove(CardObject card)
        {
            Vector3 position = card.cardGroup.transform.position;
            // Eases the group toward its target with a smooth time of (diff + 1)·0.04 s, so diff 0
            // takes 0.04 s and diff 3 takes 0.16 s. Speed is capped at 600 units per second, and
            // the group snaps once within 0.01 units.
            if ((card.targetPosition - position).sqrMagnitude > 0.0001f)
            {
                card.cardGroup.transform.position = Vector3.SmoothDamp(position, card.targetPosition, ref card.velocity,
                  (card.diff + 1) * 0.04f, 600f);
            }
            else
            {
                card.cardGroup.transform.position = card.targetPosition;
            }
        }

        private void StepCollision(CardObject card)
        {
            // A card with a predecessor bumps it once the gap between them has shrunk to the slot
            // spacing or less.
            if (card.nextObj != null)
            {
                Vector3 current = card.cardGroup.transform.position;
                Vector3 next = card.nextObj.cardGroup.transform.position;

                // x0 is the current x gap to the previous card; x1 is the gap between their slots.
                float x0 = current.x - next.x;
                float x1 = card.slotPosition.x - card.nextObj.slotPosition.x;
                if (Mathf.Abs(x0) <= Mathf.Abs(x1) && card.bCollision)
                {
                    // A boundtime at or below 0 means no bump yet. Setting it to 0 opens the 0.1 s
                    // window in Update, after which it is positive and this branch no longer runs.
                    if (card.eStep == EStep.ADD && card.boundtime <= 0f)
                    {
                        card.boundtime = 0f;
                        // The previous card is marked as bumped only if it had not been. Its
                        // target is moved by the offset for this card's index, so the bump runs
                        // down the chain toward index 0.
                        if (card.nextObj.boundtime <= 0f && !card.nextObj.bCollision)
                        {
                            card.nextObj.bCollision = true;
                            card.nextObj.boundtime = 0f;
                        }
                        card.nextObj.targetPosition = card.nextObj.slotPosition;
                        card.nextObj.targetPosition.x -= CalculateOffset(m_listSlot.Count - card.diff);
                    }
                }
            }
            else
            {
                // The first card has no predecessor and shifts its own target instead. With four
                // cards, diff 0 gives CalculateOffset(4) = -2, which moves its target 2 units
                // toward higher x.
                if (card.bCollision && card.eStep == EStep.ADD)
                {
                    if (card.boundtime <= 0f)
                    {
                        card.boundtime = 0f;
                        card.targetPosition.x -= CalculateOffset(m_listSlot.Count - card.diff);
                    }
                }
            }
        }
    }
}
