/*
 * Serializable data holder with a name string and an integer id.
 */
using System;
using UnityEngine;

namespace cs
{
    //暂时做依赖用
    [Serializable]
    public class JsonInfo
    {
       public string name;
       public int id;
    }
}
