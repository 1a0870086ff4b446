// Stand-in for the Play Games plugin's native pieces (the C wrapper and its reference holders) that GetCaptureCapabilitiesResponse builds on; the native library is not here, so its responses are managed records behind their handles.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.Cwrapper
{
    internal static class CommonErrorStatus
    {
        // Only the values its callers use: a positive status is a success, a negative one an error.
        internal enum ResponseStatus
        {
            VALID = 1,
            ERROR_NOT_AUTHORIZED = -1,
        }
    }

    internal static class VideoManager
    {
        private class Response
        {
            internal CommonErrorStatus.ResponseStatus status;
            internal IntPtr capabilities;
            internal int released;
        }

        private static readonly Dictionary<IntPtr, Response> responses = new Dictionary<IntPtr, Response>();
        private static long nextHandle = 0x1000;

        /// <summary>Tests only (the native library makes these): a response and its handle.</summary>
        internal static IntPtr CreateResponse(CommonErrorStatus.ResponseStatus status, IntPtr capabilities)
        {
            var handle = new IntPtr(nextHandle++);
            responses[handle] = new Response { status = status, capabilities = capabilities };
            return handle;
        }

        /// <summary>Tests only: how often the response was released.</summary>
        internal static int ReleaseCount(IntPtr handle)
        {
            return Find(handle, false).released;
        }

        internal static void VideoManager_GetCaptureCapabilitiesResponse_Dispose(HandleRef self)
        {
            Find(self.Handle, true).released++;
        }

        internal static CommonErrorStatus.ResponseStatus VideoManager_GetCaptureCapabilitiesResponse_GetStatus(HandleRef self)
        {
            return Find(self.Handle, true).status;
        }

        internal static IntPtr VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(HandleRef self)
        {
            return Find(self.Handle, true).capabilities;
        }

        private static Response Find(IntPtr handle, bool live)
        {
            if (!responses.TryGetValue(handle, out var response))
            {
                throw new InvalidOperationException("no native response at " + handle);
            }
            if (live && response.released > 0)
            {
                throw new InvalidOperationException("native response " + handle + " was released");
            }
            return response;
        }
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    internal abstract class BaseReferenceHolder : IDisposable
    {
        private IntPtr selfPointer;

        internal BaseReferenceHolder(IntPtr pointer)
        {
            selfPointer = pointer;
        }

        protected HandleRef SelfPtr()
        {
            if (selfPointer == IntPtr.Zero)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            return new HandleRef(this, selfPointer);
        }

        protected abstract void CallDispose(HandleRef selfPointer);

        /// <summary>Releases the native object once; the pointer is forgotten afterwards.</summary>
        public void Dispose()
        {
            if (selfPointer != IntPtr.Zero)
            {
                CallDispose(SelfPtr());
                selfPointer = IntPtr.Zero;
            }
        }
    }

    internal class NativeVideoCapabilities : BaseReferenceHolder
    {
        private NativeVideoCapabilities(IntPtr pointer)
            : base(pointer)
        {
        }

        // No caller releases capabilities through the C wrapper, so the stand-in keeps no record of them.
        protected override void CallDispose(HandleRef selfPointer)
        {
        }

        internal static NativeVideoCapabilities FromPointer(IntPtr pointer)
        {
            return pointer == IntPtr.Zero ? null : new NativeVideoCapabilities(pointer);
        }
    }
}
