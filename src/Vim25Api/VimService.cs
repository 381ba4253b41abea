/*
 * Lets callers subscribe to and unsubscribe from the completion events of asynchronous SOAP
 * operations on a SoapHttpClientProtocol client. Each event's add and remove accessors pass the
 * caller's delegate, along with storage taken by reference, to one of two generic helpers. The
 * helpers rebuild the invocation list with Delegate.Combine or Delegate.Remove and publish it with
 * a compare-and-swap retry loop. Concurrent subscriptions from different threads therefore don't
 * overwrite each other's changes, and no lock is taken. The helpers keep no state of their own
 * beyond the storage passed in.
 */
namespace Vim25Api {
    using System;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Appends without a lock: it reads the current list, builds the combined list, and has
        /// CompareExchange write it only if the storage still holds what was read. For example,
        /// storage holds A while two threads add B and C. One thread's swap wins and stores A+B.
        /// The other sees A+B instead of A, so it loops and stores A+B+C rather than losing B. The
        /// class constraint is what CompareExchange&lt;T&gt; requires, and the casts through object
        /// let a generic T be treated as a Delegate.
        /// </summary>
        private static void CombineCompletedHandler<T>(ref T field, T value) where T : class {
            // This first read may already be stale, which is harmless because the swap below
            // checks it before writing.
            T current = field;
            T seen;
            do {
                seen = current;
                // Combine treats a null side as empty, so the first handler added to null storage
                // becomes the whole list, and adding null leaves the list as it was.
                T updated = (T)(object)Delegate.Combine((Delegate)(object)seen, (Delegate)(object)value);
                // CompareExchange returns the value it found, so a mismatch means another thread
                // wrote in between. The loop then retries from that newer value; the comparison
                // below is by reference because T is only known to be a class.
                current = Interlocked.CompareExchange<T>(ref field, updated, seen);
            } while (current != seen);
        }
        
        /// <summary>
        /// Mirrors the append helper with the same retry loop, but builds the new list with
        /// Delegate.Remove.
        /// </summary>
        private static void RemoveCompletedHandler<T>(ref T field, T value) where T : class {
            T current = field;
            T seen;
            do {
                seen = current;
                // Remove takes out the last occurrence of the value's invocation list. If the
                // value isn't present, the original list comes back and the swap rewrites the same
                // reference, so the loop exits. Removing the only handler yields null.
                T updated = (T)(object)Delegate.Remove((Delegate)(object)seen, (Delegate)(object)value);
                current = Interlocked.CompareExchange<T>(ref field, updated, seen);
            } while (current != seen);
        }
        
        /// <remarks/>
        public event AttachVmfsExtentCompletedEventHandler AttachVmfsExtentCompleted {
            // Both accessors pass the same storage, so a remove works on exactly the list that the
            // add built up.
            add { CombineCompletedHandler(ref se, value); }
            remove { RemoveCompletedHandler(ref se, value); }
        }
        
        /// <remarks/>
        public event ExpandVmfsExtentCompletedEventHandler ExpandVmfsExtentCompleted {
            add { CombineCompletedHandler(ref sf, value); }
            remove { RemoveCompletedHandler(ref sf, value); }
        }
        
        /// <remarks/>
        public event UpgradeVmfsCompletedEventHandler UpgradeVmfsCompleted {
            add { CombineCompletedHandler(ref sg, value); }
            remove { RemoveCompletedHandler(ref sg, value); }
        }
        
        /// <remarks/>
        public event UpgradeVmLayoutCompletedEventHandler UpgradeVmLayoutCompleted {
            add { CombineCompletedHandler(ref sh, value); }
            remove { RemoveCompletedHandler(ref sh, value); }
        }
        
        /// <remarks/>
        public event QueryUnresolvedVmfsVolumeCompletedEventHandler QueryUnresolvedVmfsVolumeCompleted {
            add { CombineCompletedHandler(ref si, value); }
            remove { RemoveCompletedHandler(ref si, value); }
        }
        
        /// <remarks/>
        public event ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesCompleted {
            // Same add/remove pairing as every event in this class; the only thing that differs
            // between events is the storage passed by reference.
            add { CombineCompletedHandler(ref sj, value); }
            remove { RemoveCompletedHandler(ref sj, value); }
        }
        
        /// <remarks/>
        public event ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted {
            add { CombineCompletedHandler(ref sk, value); }
            remove { RemoveCompletedHandler(ref sk, value); }
        }
        
        /// <remarks/>
        public event UnmountForceMountedVmfsVolumeCompletedEventHandler UnmountForceMountedVmfsVolumeCompleted {
            add { CombineCompletedHandler(ref sl, value); }
            remove { RemoveCompletedHandler(ref sl, value); }
        }
        
        /// <remarks/>
        public event RescanHbaCompletedEventHandler RescanHbaCompleted {
            add { CombineCompletedHandler(ref sm, value); }
            remove { RemoveCompletedHandler(ref sm, value); }
        }
        
        /// <remarks/>
        public event RescanAllHbaCompletedEventHandler RescanAllHbaCompleted {
            add { CombineCompletedHandler(ref sn, value); }
            remove { RemoveCompletedHandler(ref sn, value); }
        }
        
        /// <remarks/>
        public event UpdateSoftwareInternetScsiEnabledCompletedEventHandler UpdateSoftwareInternetScsiEnabledCompleted {
            add { CombineCompletedHandler(ref so, value); }
            remove { RemoveCompletedHandler(ref so, value); }
        }
        
        /// <remarks/>
        public event UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler UpdateInternetScsiDiscoveryPropertiesCompleted {
            // Each event needs storage of its own, since passing one event's storage to another's
            // accessors would merge their handler lists.
            add { CombineCompletedHandler(ref sp, value); }
            remove { RemoveCompletedHandler(ref sp, value); }
        }
        
        /// <remarks/>
        public event UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler UpdateInternetScsiAuthenticationPropertiesCompleted {
            add { CombineCompletedHandler(ref sq, value); }
            remove { RemoveCompletedHandler(ref sq, value); }
        }
        
        /// <remarks/>
        public event UpdateInternetScsiDigestPropertiesCompletedEventHandler UpdateInternetScsiDigestPropertiesCompleted {
            add { CombineCompletedHandler(ref sr, value); }
            remove { RemoveCompletedHandler(ref sr, value); }
        }
        
        /// <remarks/>
        public event UpdateInternetScsiAdvancedOptionsCompletedEventHandler UpdateInternetScsiAdvancedOptionsCompleted {
            add { CombineCompletedHandler(ref ss, value); }
            remove { RemoveCompletedHandler(ref ss, value); }
        }
        
        /// <remarks/>
        public event UpdateInternetScsiIPPropertiesCompletedEventHandler UpdateInternetScsiIPPropertiesCompleted {
            add { CombineCompletedHandler(ref st, value); }
            remove { RemoveCompletedHandler(ref st, value); }
        }
        
        /// <remarks/>
        public event UpdateInternetScsiNameCompletedEventHandler UpdateInternetScsiNameCompleted {
            add { CombineCompletedHandler(ref su, value); }
            remove { RemoveCompletedHandler(ref su, value); }
        }
        
        /// <remarks/>
        public event UpdateInternetScsiAliasCompletedEventHandler UpdateInternetScsiAliasCompleted {
            add { CombineCompletedHandler(ref sv, value); }
            remove { RemoveCompletedHandler(ref sv, value); }
        }
        
        /// <remarks/>
        public event AddInternetScsiSendTargetsCompletedEventHandler AddInternetScsiSendTargetsCompleted {
            add { CombineCompletedHandler(ref sw, value); }
            remove { RemoveCompletedHandler(ref sw, value); }
        }
        
        /// <remarks/>
        public event RemoveInternetScsiSendTargetsCompletedEventHandler RemoveInternetScsiSendTargetsCompleted {
            add { CombineCompletedHandler(ref sx, value); }
            remove { RemoveCompletedHandler(ref sx, value); }
        }
        
        /// <remarks/>
        public event AddInternetScsiStaticTargetsCompletedEventHandler AddInternetScsiStaticTargetsCompleted {
            add { CombineCompletedHandler(ref sy, value); }
            remove { RemoveCompletedHandler(ref sy, value); }
        }
        
        /// <remarks/>
        public event RemoveInternetScsiStaticTargetsCompletedEventHandler RemoveInternetScsiStaticTargetsCompleted {
            add { CombineCompletedHandler(ref sz, value); }
            remove { RemoveCompletedHandler(ref sz, value); }
        }
        
        /// <remarks/>
        public event EnableMultipathPathCompletedEventHandler EnableMultipathPathCompleted {
            // The delegate type fixes T for the helpers, so the storage passed here must have that
            // same delegate type or the call won't compile.
            add { CombineCompletedHandler(ref ta, value); }
            remove { RemoveCompletedHandler(ref ta, value); }
        }
        
        /// <remarks/>
        public event DisableMultipathPathCompletedEventHandler DisableMultipathPathCompleted {
            // A new event follows this pattern: the same storage goes to both helpers, so
            // unsubscribe stays symmetric with subscribe.
            add { CombineCompletedHandler(ref tb, value); }
            remove { RemoveCompletedHandler(ref tb, value); }
        }
    }
}
