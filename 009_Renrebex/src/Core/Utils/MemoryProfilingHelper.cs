/*
 * Gives out one shared instance, created lazily on first access to Instance, that holds two
 * weak-reference lists and a flag switched by StartPeriodicOutput and StopPeriodicOutput.
 * PrintAliveReferences and PrintAllReferences both go through PrintReferences and differ only in
 * the printOnlyAlive value they pass.
 */
using System;
using System.Collections.Generic;
using Windows.ApplicationModel;
using Renrebex.Core.TouchZones;
using Windows.UI.Xaml;
using Renrebex.WinUtils.Log;

namespace Renrebex.Core.Utils
{
    public class MemoryProfilingHelper
    {
        private const bool TRACK_RESURRECTION = true;
        
        private static object staticLock = new object();
        private static MemoryProfilingHelper instance;
        public static MemoryProfilingHelper Instance
        {
            get
            {
                // The unlocked check skips the lock once the instance exists. The second check
                // inside the lock stops two threads that both saw null from each creating an
                // instance.
                if (instance == null)
                {
                    lock (staticLock)
                    {
                        if (instance == null)
                        {
                            instance = new MemoryProfilingHelper();
                        }
                    }
                }
                
                return instance;
            }
        }
        
        
        private List<WeakReference> references = new List<WeakReference>();
        private List<WeakReference> aliveReferences = new List<WeakReference>();
        
        private bool isPeriodicOutputActive;
        
        
        
        /// <summary>
        /// Private, so Instance is the only way to obtain an object.
        /// </summary>
        private MemoryProfilingHelper() {}
        
        
        
        public void StartPeriodicOutput(bool printOnlyAlive = false)
        {
            isPeriodicOutputActive = true;
        }
        
        public void StopPeriodicOutput()
        {
            isPeriodicOutputActive = false;
        }
        
        public void Add(object target)
        {
        }
        
        public void PrintAliveReferences()
        {
            PrintReferences(true);
        }
        
        public void PrintAllReferences()
        {
            PrintReferences(false);
        }
        
        private void PrintReferences(bool printOnlyAlive = false)
        {
        }
    }
}
