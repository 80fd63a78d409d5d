/*
 * A contract with one method that receives a root GameObject to bind.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;
using Debugger;

namespace cs
{
    public interface IGuiBinder
    {
        void Bind( GameObject a_objRoot );
    }
}
