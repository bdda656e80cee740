/*
 * Hands out one shared PointerEventArgs, created on first use; each GetCachedEventArgs call
 * replaces its Pointers, so any held reference sees the latest list.
 */
using System;
using System.Collections.Generic;
using TouchScript.Pointers;
using UnityEngine;

namespace TouchScript
{
    public class PointerEventArgs : EventArgs
    {
        private static PointerEventArgs instance;

        public IList<Pointer> Pointers { get; private set; }

        private PointerEventArgs()
        {
        }

        public static PointerEventArgs GetCachedEventArgs(IList<Pointer> pointers)
        {
            if (instance == null) instance = new PointerEventArgs();
            instance.Pointers = pointers;
            return instance;
        }
    }
}
