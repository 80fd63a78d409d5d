using System;
using UnityEngine;
using cs;

public class D2Object
{
	/* static method */
	public static D2Object GetObjectRef(Handle handle)
	{
		// The lock is shared with the finalizer, which releases handles on the finalizer thread.
		lock (ms_handleManager)
		{
			D2ObjectStub stub = ms_handleManager.GetReference(handle);
			// A handle with no live stub, an object already collected, or one flagged by Destroy
			// yields null.
			D2Object obj;
			if (stub != null && stub.obj.TryGetTarget(out obj) && !obj.isDestroied)
			{
				return obj;
			}
		}

		return null;
	}

	/* member method */
	// constructor & destructor
	public D2Object()
	{
		m_handle = new Handle(0);
		lock (ms_handleManager)
		{
			ms_handleManager.Acquire(m_handle).obj = new WeakReference<D2Object>(this);
		}
	}

	~D2Object()
	{
		lock (ms_handleManager)
		{
			ms_handleManager.Release(m_handle).obj = null;
		}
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
	// Weak, so an object that nobody else holds is collected and its finalizer frees the handle.
	public WeakReference<D2Object> obj;
}
