using UnityEngine;
using cs;

public class D2Object
{
	/* static method */
	public static D2Object GetObjectRef(Handle handle)
	{
		D2ObjectStub stub = ms_handleManager.GetReference(handle);
		// A handle with no live stub, or an object already flagged by Destroy, yields null.
		if (stub != null && !stub.obj.isDestroied)
		{
			return stub.obj;
		}

		return null;
	}

	/* member method */
	// constructor & destructor
	public D2Object()
	{
		m_handle = new Handle(0);
		ms_handleManager.Acquire(m_handle).obj = this;
	}

	~D2Object()
	{
		ms_handleManager.Release(m_handle).obj = null;
		m_handle = null;
	}

	// others
	public bool isDestroied
	{
		get
		{
			return m_bDestroied;
		}
	}

	public void Destroy()
	{
		// Only sets the flag and logs once; the handle stays registered until the finalizer
		// releases it.
		if (!m_bDestroied)
		{
			m_bDestroied = true;
			cs.Logger.Log("destroy D2Object");
		}
	}

	public void Print()
	{
		cs.Logger.Log("D2Object");
	}

	private Handle m_handle;
	private bool m_bDestroied;

	private static HandleManager<D2ObjectStub> ms_handleManager = new HandleManager <D2ObjectStub>();
}

internal class D2ObjectStub
{
	public D2Object obj;
}
