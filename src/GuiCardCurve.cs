/*
 * Draws a curved drag guide: while a touch drags, an arrow and a row of point sprites are laid
 * along a curve from where the drag began to the current touch. Start builds two-key X, Y and Z
 * position curves and a scale curve. Show subscribes _OnTouchDrag to the input manager and Hide
 * unsubscribes it, and both hide the sprites. The first drag event after Show fixes the start key;
 * each later one moves the end key and re-places the sprites by sampling the curves back from the
 * end. Update only draws debug lines of the current curve.
 */
using UnityEngine;
using cs;

public class GuiCardCurve : MonoBehaviour
{
    //
    // member method
    //
    public void Show()
    {
        // Reset only here and in Hide, so the next drag event is taken as a new start point.
        m_bDragging = false;

        arrow.gameObject.SetActive(false);
        for (int i = 0; i < points.Length; ++i)
        {
            points[i].gameObject.SetActive(false);
        }

        Singleton<InputManager>.Get().OnTouchDrag.AddListener(_OnTouchDrag);
    }

    public void Hide()
    {
        m_bDragging = false;

        arrow.gameObject.SetActive(false);
        for (int i = 0; i < points.Length; ++i)
        {
            points[i].gameObject.SetActive(false);
        }

        Singleton<InputManager>.Get().OnTouchDrag.RemoveListener(_OnTouchDrag);
    }

    //
    // private method
    //
    private void _OnTouchDrag(Vector2 a_pos)
    {
        // The screen position is projected through the UI camera, so the sprites are placed in
        // that camera's world space.
        Vector3 vec3MousePos = Singleton<GuiManager>.Get().uiCamera.ScreenToWorldPoint(a_pos);
        // Fixing z gives the start and the end the same depth, so the distance check and fDistance
        // depend only on x and y.
        vec3MousePos.z = -1.0f;

        if (!m_bDragging)
        {
            m_vec3StartPos = vec3MousePos;
            
            Keyframe keyframe = new Keyframe();
            keyframe.time = 0.0f;            
            keyframe.value = m_vec3StartPos.x;
            keyframe.outTangent = 0.0f;
            keyframe.tangentMode = (int)TangentMode.Linear;
            // Start must have added keys 0 and 1 before the first drag, because this code only
            // replaces existing keys.
            m_curvePosX.MoveKey(0, keyframe);

            keyframe.time = 0.0f;
            keyframe.value = m_vec3StartPos.y;
            keyframe.outTangent = 1.0f;
            keyframe.tangentMode = (int)TangentMode.Smooth;
            m_curvePosY.MoveKey(0, keyframe);

            keyframe.time = 0.0f;
            keyframe.value = m_vec3StartPos.z;
            keyframe.outTangent = -1.0f;
            keyframe.tangentMode = (int)TangentMode.Smooth;
            m_curvePosZ.MoveKey(0, keyframe);

            m_bDragging = true;
        }
        else
        {
            Vector3 vec3Distance = vec3MousePos - m_vec3StartPos;
            // Ignores moves within 0.01 of the start, which also keeps fDistance above zero, so
            // the division below works and key 1 stays after key 0.
            if (vec3Distance.sqrMagnitude <= 0.0001f)
            {
                return;
            }

            vec3Distance.z = 0;
            float fDistance = vec3Distance.magnitude;
            Keyframe keyframe = new Keyframe();
            // Curve time is the planar drag distance, so key 1 always lies after key 0, which sits
            // at time 0.
            keyframe.time = fDistance;
            keyframe.value = vec3MousePos.x;
            keyframe.inTangent = 0.0f;
            keyframe.tangentMode = (int)TangentMode.Linear;
            m_curvePosX.MoveKey(1, keyframe);

            keyframe.time = fDistance;
            keyframe.value = vec3MousePos.y;
            keyframe.inTangent = 1.0f;
            keyframe.tangentMode = (int)TangentMode.Smooth;            
            m_curvePosY.MoveKey(1, keyframe);

            keyframe.time = fDistance;
            keyframe.value = vec3MousePos.z;
            // Both Z keys hold -1, but their nonzero slopes still move z away from -1 between
            // them.
            keyframe.inTangent = 0.75f;
            keyframe.tangentMode = (int)TangentMode.Smooth;
            m_curvePosZ.MoveKey(1, keyframe);

            // The arrow goes 0.5 back from the end and each later sprite 7 further back. For
            // fDistance 20, the arrow sits at 19.5, points[0] at 12.5 and points[1] at 5.5, and
            // -1.5 ends the loop. A drag shorter than 0.5 places nothing.
            float fBeginT = fDistance - 0.5f;
            bool hasArrow = false;
            int nPointIndex = -1;
            for (; fBeginT >= 0.0f; fBeginT -= 7.0f)
            {
                Transform targetPointObj = null;
                if (!hasArrow)
                {
                    targetPointObj = arrow;
                    hasArrow = true;
                }
                else
                {
                    ++nPointIndex;
                    // When the sprites run out before the start is reached, the rest of the curve
                    // is left undrawn.
                    if (nPointIndex >= points.Length)
                        break;

                    targetPointObj = points[nPointIndex];
                }

                Vector3 vec3CurPos = new Vector3(m_curvePosX.Evaluate(fBeginT), m_curvePosY.Evaluate(fBeginT), m_curvePosZ.Evaluate(fBeginT));                
                targetPointObj.position = vec3CurPos;

                // Scale is read over the normalized position, 0 at the start and near 1 at the
                // arrow, so sprites move from scaleStartValue toward scaleEndValue as they
                // approach the head.
                float fScale = m_curveScale.Evaluate(fBeginT / fDistance);
                targetPointObj.localScale = new Vector3(fScale, fScale, targetPointObj.localScale.z);

                // The next sample is 7 back toward the start, clamped to 0 so the last sprite
                // still gets a direction.
                float fNextT = fBeginT - 7.0f;
                if (fNextT < 0.0f)
                    fNextT = 0.0f;

                Vector3 vec3NextPos = new Vector3(m_curvePosX.Evaluate(fNextT), m_curvePosY.Evaluate(fNextT), m_curvePosZ.Evaluate(fNextT));
                Vector3 vec3Dir = vec3CurPos - vec3NextPos;
                if (vec3Dir.sqrMagnitude > 0.0f)
                {
                    // Turns the sprite's local up to point from the next sample toward this one,
                    // that is, along the curve toward the touch.
                    targetPointObj.rotation = Quaternion.FromToRotation(Vector3.up, vec3Dir);
                }
                else
                {
                    // Identical samples give no direction, so the rotation falls back to none.
                    targetPointObj.rotation = Quaternion.identity;
                }

                targetPointObj.gameObject.SetActive(true);
            }
            
            // Reached only when the loop never ran, meaning fDistance was below 0.5.
            if (!hasArrow)
            {
                arrow.gameObject.SetActive(false);
            }

            // nPointIndex is the last sprite used, or -1, so every sprite after it is hidden. The
            // break case leaves it at points.Length and hides none.
            for (int i = nPointIndex + 1; i < points.Length; ++i)
            {
                points[i].gameObject.SetActive(false);
            }
        }
    }
    
    //
    // application event
    //
    private void Start()
    {
        // Keys 0 and 1 at times 0 and 1 are placeholders that _OnTouchDrag overwrites with real
        // positions and distances.
        Keyframe keyframe = new Keyframe();
        keyframe.time = 0.0f;
        keyframe.value = 0.0f;
        keyframe.outTangent = 0.0f;
        keyframe.tangentMode = (int)TangentMode.Linear;
        m_curvePosX.AddKey(keyframe);

        keyframe.outTangent = 1.0f;
        keyframe.tangentMode = (int)TangentMode.Smooth;
        m_curvePosY.AddKey(keyframe);

        keyframe.outTangent = -1.0f;
        keyframe.tangentMode = (int)TangentMode.Smooth;
        m_curvePosZ.AddKey(keyframe);


        keyframe.time = 1.0f;
        keyframe.value = 0.0f;
        keyframe.inTangent = 0.0f;
        keyframe.tangentMode = (int)TangentMode.Linear;
        m_curvePosX.AddKey(keyframe);

        keyframe.inTangent = 1.0f;
        keyframe.tangentMode = (int)TangentMode.Smooth;
        m_curvePosY.AddKey(keyframe);

        keyframe.inTangent = 1.0f;
        keyframe.tangentMode = (int)TangentMode.Smooth;
        m_curvePosZ.AddKey(keyframe);

        // The scale curve runs over normalized time from 0 to 1, unlike the position curves, whose
        // time is distance.
        Keyframe sourceFrame = new Keyframe();
        sourceFrame.time = 0.0f;
        sourceFrame.value = scaleStartValue;
        sourceFrame.outTangent = scaleStartTangent;
        sourceFrame.tangentMode = (int)TangentMode.Smooth;

        Keyframe targetFrame = new Keyframe();
        targetFrame.time = 1.0f;
        targetFrame.value = scaleEndValue;
        targetFrame.inTangent = scaleEndTangent;
        targetFrame.tangentMode = (int)TangentMode.Smooth;

        m_curveScale.AddKey(sourceFrame);
        m_curveScale.AddKey(targetFrame);
        

        arrow.gameObject.SetActive(false);
        for (int i = 0; i < points.Length; ++i)
        {
            points[i].gameObject.SetActive(false);
        }
    }
    
    private void Update()
    {
        if (!m_bDragging)
            return;
        
        // Rebuilds the drag length from key 1, the same way _OnTouchDrag derives fDistance.
        Vector3 vec3End = new Vector3(m_curvePosX.keys[1].value, m_curvePosY.keys[1].value, m_curvePosZ.keys[1].value);
        Vector3 vec3Distance = vec3End - m_vec3StartPos;
        vec3Distance.z = 0;

        float fDistance = vec3Distance.magnitude;
        // Unlike _OnTouchDrag, sampling starts at the end itself, not 0.5 before it.
        for (float t = fDistance; t >= 0.0f; t -= 7.0f)
        {
            Vector3 vec3CurPos = new Vector3(m_curvePosX.Evaluate(t), m_curvePosY.Evaluate(t), m_curvePosZ.Evaluate(t));            
            float nextT = t - 7.0f;
            if (nextT < 0.0f)
                nextT = 0.0f;

            Vector3 vec3NextPos = new Vector3(m_curvePosX.Evaluate(nextT), m_curvePosY.Evaluate(nextT), m_curvePosZ.Evaluate(nextT));
            
            // Black traces the curve; red, green and blue plot x, y and z against t along separate
            // axes.
            Debug.DrawLine(vec3NextPos, vec3CurPos, Color.black);
            Debug.DrawLine(new Vector3(0.0f, 0.0f, t), new Vector3(vec3CurPos.x, 0.0f, t), Color.red);
            Debug.DrawLine(new Vector3(t, 0.0f, 0.0f), new Vector3(t, vec3CurPos.y, 0.0f), Color.green);
            Debug.DrawLine(new Vector3(0.0f, t, 0.0f), new Vector3(0.0f, t, vec3CurPos.z), Color.blue);
        }
    }

    //    
    // editor value
    //
    public float scaleStartValue = 0.4f;
    /// <summary>
    /// Read only in Start, where they become the two scale keys, so later edits are not picked up.
    /// </summary>
    public float scaleEndValue = 1.0f;
    public float scaleStartTangent = 1.0f;
    public float scaleEndTangent = -1.0f;

    // link
    public Transform arrow = null;
    /// <summary>
    /// Filled in order back from the arrow; sprites past the last sample that fits are hidden.
    /// </summary>
    public Transform[] points = null;

    //
    // private value
    //
    bool m_bDragging = false;
    /// <summary>
    /// The curve start in UI-camera world space, with z at -1.
    /// </summary>
    Vector3 m_vec3StartPos = Vector3.zero;

    /// <summary>
    /// Each curve keeps the two keys Start adds; _OnTouchDrag moves them but never adds or removes
    /// any.
    /// </summary>
    AnimationCurve m_curvePosX = new AnimationCurve();
    AnimationCurve m_curvePosY = new AnimationCurve();
    AnimationCurve m_curvePosZ = new AnimationCurve();    
    AnimationCurve m_curveScale = new AnimationCurve();
}
