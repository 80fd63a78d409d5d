/*
 * Packs a 16-bit slot index and a 16-bit magic number into one 32-bit value that HandleManager
 * hands out and checks. Init stamps the index and a new magic from a counter shared by all
 * handles, so an old handle to a reused slot stops matching. A packed value of 0 means null.
 * Equality and hashing use only the packed value.
 */
using System;
using System.Runtime.InteropServices;

namespace cs
{
    //实体对象的handle
    public class Handle
    {
        /// <summary>
        /// The fields share storage: magic takes bytes 0-1 and index bytes 2-3, so on a
        /// little-endian machine index 3 with magic 5 reads as 0x00030005.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        struct Data
        {
            [FieldOffset(0)]
            internal UInt32 m_uHandle;
            [FieldOffset(0)]
            internal UInt16 m_uMagic;
            [FieldOffset(2)]
            internal UInt16 m_uIndex;
        }

        private static uint ms_uMagicIndex;
        private Data m_data;
        /// <summary>
        /// Any uint passed in sets index and magic together through the overlay; the default of 0
        /// gives a null handle.
        /// </summary>
        public Handle(uint uHandle = uint.MinValue)
        {

            m_data.m_uMagic = ushort.MinValue;
            m_data.m_uIndex = ushort.MinValue;
            m_data.m_uHandle = uHandle;
        }


        public void Init(UInt32 idx)
        {
            // The counter runs 1 to 65535 and wraps back to 1, so Init never yields magic 0, the
            // value that marks a free slot.
            if (++ms_uMagicIndex > UInt16.MaxValue)
            {
                ms_uMagicIndex = 1;
            }

            m_data.m_uIndex = (UInt16)idx;
            m_data.m_uMagic = (UInt16)ms_uMagicIndex;
        }

        public UInt32 GetIndex()
        {
            return m_data.m_uIndex;
        }

        public UInt32 GetMagic()
        {
            return m_data.m_uMagic;
        }

        public UInt32 GetHandle()
        {
            return m_data.m_uHandle;
        }

        public bool IsValid()
        {
            return (m_data.m_uHandle != uint.MinValue);
        }

        public bool IsNull()
        {
            return (m_data.m_uHandle == uint.MinValue);
        }

        public static explicit operator UInt32(Handle a_handle)
        {
            return a_handle.m_data.m_uHandle;
        }


        public static bool operator == (Handle a_left, Handle a_right)
        {
             return (a_left.m_data.m_uHandle == a_right.m_data.m_uHandle);
        }

        public static bool operator !=(Handle a_left, Handle a_right)
        {
            return (a_left.m_data.m_uHandle != a_right.m_data.m_uHandle);
        }

        //重写Equals方法
        public override bool Equals(object a_obj)
        {
            if (a_obj != null && a_obj.GetType() == typeof(Handle))
            {
                return this.m_data.m_uHandle == (a_obj as Handle).m_data.m_uHandle;
            }
            return false;
        }
        public override int GetHashCode()
        {
            return (int)m_data.m_uHandle;
        }
    }
}
