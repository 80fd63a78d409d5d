/*
 * Extends D2Actor so an editor can retune effects on every live actor at once: SetAllEffectTrans
 * walks the static weak table and calls SetEffectTrans on each actor, which applies local
 * position, scale and Euler rotation to the named effect object. GetAllParGameObjects separately
 * gathers child objects of the actor root that carry a SkeletonAnimation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Spine.Unity;

public class D2SEActor : D2Actor
{
    /// <summary>
    /// Every actor built through this constructor is added here, and SetAllEffectTrans walks this
    /// table. It holds the actors weakly, so one that is discarded is collected and finalized.
    /// </summary>
    static ConditionalWeakTable<D2SEActor, object> ms_actors = new ConditionalWeakTable<D2SEActor, object>();

    public D2SEActor( D2Scene a_scene, UInt32 a_guid )
        : base( a_scene, a_guid )
    {
        // The value is never used, so null is stored; only the key's presence matters.
        ms_actors.AddOrUpdate( this, null );
    }

    ~D2SEActor()
    {
        ms_actors.Remove( this );
    }

    public static void SetAllEffectTrans( string a_key, Vector3 a_pos, Vector3 a_scale, Vector3 a_rot )
    {
        foreach( KeyValuePair<D2SEActor, object> actor in ms_actors )
        {
            actor.Key.SetEffectTrans( a_key, a_pos, a_scale, a_rot );
        }
    }

    public void GetAllParGameObjects( List<GameObject> a_list )
    {
        int childCount = objRoot.transform.childCount;
        for( int i = 0; i < childCount; ++i )
        {
            Transform child = objRoot.transform.GetChild( i );
            // Only direct children are checked, not deeper descendants, and the list is appended
            // to rather than cleared.
            if( child.GetComponent<SkeletonAnimation>() != null )
            {
                a_list.Add( child.gameObject );
            }
        }
    }

    public void SetEffectTrans( string a_key, Vector3 a_pos, Vector3 a_scale, Vector3 a_rot )
    {
        // Unknown keys, and actors with no effect dictionary, are skipped without any message.
        if( m_dictEffectObjs != null && m_dictEffectObjs.ContainsKey( a_key ) )
        {
            Transform trans = m_dictEffectObjs[a_key].transform;
            trans.localPosition = a_pos;
            trans.localScale = a_scale;
            trans.localRotation = Quaternion.Euler( a_rot );
        }
    }
}
