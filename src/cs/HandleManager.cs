/*
 * Slot pool that keeps one T per slot and recycles slots through a stack of free indices. Acquire
 * either reuses a freed slot or appends a new T, then records the handle's new magic for that
 * slot. Release sets the slot's magic to 0 and pushes its index. GetReference returns the T only
 * while the handle's magic still matches, so a handle from before a release resolves to null. The
 * used count is the total number of slots minus the free ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace cs
{
   


    public class HandleManager<T>  where T : class,new()
    {
        List<T> m_UserDatas = new List<T>();
        List<uint> m_MagicNumbers = new List<uint>();
        Stack<UInt32> m_FreeSlots = new Stack<uint>();
        public HandleManager()
        {
        }

        public T Acquire(Handle handle)
        {
            uint idx;
            if (m_FreeSlots.Count > 0)
            {
                // A reused slot gives back the same T instance its previous owner had, and nothing
                // here resets its contents.
                idx = m_FreeSlots.Pop();
                handle.Init(idx);
                m_MagicNumbers[(int)idx] = handle.GetMagic();
            }
            else
            {
                idx = (uint)m_MagicNumbers.Count;
                handle.Init(idx);
                m_UserDatas.Add(new T());
                m_MagicNumbers.Add(handle.GetMagic());
            }

            return m_UserDatas[(int)idx];
        }

        public T Release(Handle handle)
        {
            uint idx = handle.GetIndex();
            int i = (int)idx;
            if ((idx < m_UserDatas.Count)
            && (handle.GetMagic() != 0)
            && (m_MagicNumbers[i] == handle.GetMagic()))
            {
                // Magic 0 marks the slot as free. Init never hands out 0, so a handle with magic 0
                // (a default one) owns no slot and frees none.
                m_MagicNumbers[i] = 0;
                m_FreeSlots.Push(idx);
            }

            return m_UserDatas[i];
        }

        public T GetReference(Handle handle)
        {
            if (handle.IsNull())
            {
                return null;
            }

            uint idx = handle.GetIndex();
            if ((idx >= m_UserDatas.Count)
            || (m_MagicNumbers[(int)idx] != handle.GetMagic()))
            {
                return null;
            }

            return m_UserDatas[(int)idx];
        }

        public int GetUsedHandleCount()
        {
            return m_MagicNumbers.Count - m_FreeSlots.Count;
        }

        public bool HasUsedHandles()
        {
            return (GetUsedHandleCount() != 0);
        }

        public List<T> GetUseDatas()
        {
           
            // Returns the live list itself, which also holds the objects sitting in freed slots.
            return m_UserDatas;
        }
    }
}
