/*
 * Scene actor built on D2Entity that starts its default animation as soon as the base graph has
 * been set up.
 */
using UnityEngine;
using NRender;

public class D2Actor : D2Entity
{
    public D2Actor(D2Scene a_scene, uint a_guid) : base(a_scene, a_guid) 
    {

    }

    public override void InitGraph()
    {
        base.InitGraph();

        PlayDefaultAnim();
    }

    public void PlaySkillEffect(int a_nSkillEffectID)
    {
    }

    public void MoveTo(int x, int y, int z)
    {
    }
}
