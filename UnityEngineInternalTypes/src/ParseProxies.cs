/*
 * Exposes Parse SDK types and interfaces to native callers through static thunks and parameterless
 * factories built on ProxyTypeBase. Each thunk receives a handle to the target object and a
 * pointer to a block of 8-byte argument slots. It turns those handles back into managed objects
 * through WinRTBridge.GCHandledObjects, calls one interface member, and returns the result wrapped
 * in a new handle. Thunks that wrap void members return -1 instead. Factories return a new
 * instance created without arguments, and many proxies declare no members of their own.
 */
using System;
using System.Collections.Generic;
using Parse;
using Parse.Internal;
using System.Threading;
using UnityEngine.Internal.Types;

#region Generated Managed Code
#pragma warning disable 0108



namespace UnityEngine.Internal.Types
{
    /// <summary>
    /// Declares nothing of its own, so only the members inherited from ProxyTypeBase are reachable
    /// for this type.
    /// </summary>
    public sealed class ParseSessionProxy : ProxyTypeBase
    {
    	
    }

    public sealed class ParseRoleProxy : ProxyTypeBase
    {
    	
    }

    public sealed class ParseInstallationProxy : ProxyTypeBase
    {
    	
    }

    public sealed class ParseConfigProxy : ProxyTypeBase
    {
    	
    }

    public sealed class ParseGeoDistanceFactory : ProxyTypeBase
    {
    	/// <summary>
    	/// Returns the value produced by the parameterless constructor, boxed as object, so the
    	/// caller gets a fresh instance rather than a shared one.
    	/// </summary>
    	public override object CreateInstance()
    	{
    		return new global::Parse.ParseGeoDistance();
    	}
    }

    public sealed class ParseGeoPointFactory : ProxyTypeBase
    {
    	public override object CreateInstance()
    	{
    		return new global::Parse.ParseGeoPoint();
    	}
    }

    public sealed class ParseQueryProxy : ProxyTypeBase
    {
    	
    }

    public sealed class ParseRelationProxy : ProxyTypeBase
    {
    	
    }

    public sealed class ParseAuthenticationProviderProxy : ProxyTypeBase
    {
    	/// <summary>
    	/// Slot 0 holds a handle to a boxed CancellationToken, and the cast unboxes it. The object
    	/// AuthenticateAsync returns is handed back as a new handle, which the native side then
    	/// holds.
    	/// </summary>
    	public unsafe static long AuthenticateAsync2(long instance, long* args)
    	{ return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Parse.Internal.IParseAuthenticationProvider)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).AuthenticateAsync((global::System.Threading.CancellationToken)WinRTBridge.GCHandledObjects.GCHandleToObject(*args))); }
    	/// <summary>
    	/// Deauthenticate returns nothing, so -1 is the fixed reply and args is ignored.
    	/// </summary>
    	public unsafe static long Deauthenticate2(long instance, long* args)
    	{ ((global::Parse.Internal.IParseAuthenticationProvider)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Deauthenticate();return -1; }
    	/// <summary>
    	/// Reads the AuthType property and wraps it in a handle. Property getters like this one
    	/// never read args.
    	/// </summary>
    	public unsafe static long GetAuthType(long instance, long* args)
    	{ return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Parse.Internal.IParseAuthenticationProvider)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).AuthType); }
    	/// <summary>
    	/// Slot 0 must resolve to an IDictionary&lt;string,object&gt;, or the cast throws
    	/// InvalidCastException before RestoreAuthentication runs.
    	/// </summary>
    	public unsafe static long RestoreAuthentication2(long instance, long* args)
    	{ return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Parse.Internal.IParseAuthenticationProvider)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).RestoreAuthentication((global::System.Collections.Generic.IDictionary<string,object>)WinRTBridge.GCHandledObjects.GCHandleToObject(*args))); }
    }

    public sealed class ParseAnalyticsProxy : ProxyTypeBase
    {
    	
    }

    public sealed class ParseFieldOperationProxy : ProxyTypeBase
    {
    	/// <summary>
    	/// Reads three slots. Slot 0 is a handle passed on uncast as the previous value, slot 1
    	/// (args[1], byte 8) is a ParseObject handle, and byte 16 holds a raw pointer to a
    	/// null-terminated UTF-16 string read by PtrToStringUni. For a block at address A, the key
    	/// pointer is read from A+16.
    	/// </summary>
    	public unsafe static long Apply2(long instance, long* args)
    	{ return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Parse.Internal.IParseFieldOperation)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Apply(WinRTBridge.GCHandledObjects.GCHandleToObject(*args),(global::Parse.ParseObject)WinRTBridge.GCHandledObjects.GCHandleToObject(args[1]),System.Runtime.InteropServices.Marshal.PtrToStringUni(*(System.IntPtr*)((byte*)args + 16)))); }
    	public unsafe static long Encode2(long instance, long* args)
    	{ return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Parse.Internal.IParseFieldOperation)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Encode()); }
    	/// <summary>
    	/// Slot 0 must resolve to another IParseFieldOperation, and the merged operation comes back
    	/// as a new handle.
    	/// </summary>
    	public unsafe static long MergeWithPrevious2(long instance, long* args)
    	{ return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Parse.Internal.IParseFieldOperation)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).MergeWithPrevious((global::Parse.Internal.IParseFieldOperation)WinRTBridge.GCHandledObjects.GCHandleToObject(*args))); }
    }

    public sealed class ParseFileControllerProxy : ProxyTypeBase
    {
    	/// <summary>
    	/// Uses five slots at byte offsets 0, 8, 16, 24 and 32: file state, stream, a UTF-16 string
    	/// pointer, a progress handle and a CancellationToken handle. Only offset 16 is a raw
    	/// pointer, while the others are handles.
    	/// </summary>
    	public unsafe static long SaveAsync2(long instance, long* args)
    	{ return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Parse.Internal.IParseFileController)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).SaveAsync((global::Parse.ParseFile.State)WinRTBridge.GCHandledObjects.GCHandleToObject(*args),(global::System.IO.Stream)WinRTBridge.GCHandledObjects.GCHandleToObject(args[1]),System.Runtime.InteropServices.Marshal.PtrToStringUni(*(System.IntPtr*)((byte*)args + 16)),(global::System.IProgress<global::Parse.ParseUploadProgressEventArgs>)WinRTBridge.GCHandledObjects.GCHandleToObject(*(long*)((byte*)args + 24)),(global::System.Threading.CancellationToken)WinRTBridge.GCHandledObjects.GCHandleToObject(*(long*)((byte*)args + 32)))); }
    }

    public sealed class ParsePlatformHooksProxy : ProxyTypeBase
    {
    	/// <summary>
    	/// Returns the AppBuildVersion value as a handle. The getters below it follow the same
    	/// pattern for their own properties.
    	/// </summary>
    	public unsafe static long GetAppBuildVersion(long instance, long* args)
    	{ return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Parse.Internal.IPlatformHooks)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).AppBuildVersion); }
    	public unsafe static long GetAppDisplayVersion(long instance, long* args)
    	{ return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Parse.Internal.IPlatformHooks)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).AppDisplayVersion); }
    	public unsafe static long GetApplicationSettings(long instance, long* args)
    	{ return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Parse.Internal.IPlatformHooks)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).ApplicationSettings); }
    	public unsafe static long GetOSVersion(long instance, long* args)
    	{ return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Parse.Internal.IPlatformHooks)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OSVersion); }
    	public unsafe static long GetSDKName(long instance, long* args)
    	{ return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Parse.Internal.IPlatformHooks)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).SDKName); }
    	/// <summary>
    	/// Wraps the void Initialize call, so it returns -1.
    	/// </summary>
    	public unsafe static long Initialize2(long instance, long* args)
    	{ ((global::Parse.Internal.IPlatformHooks)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Initialize();return -1; }
    	/// <summary>
    	/// Reads six slots. args + 1 uses long pointer arithmetic, so it advances 8 bytes and
    	/// reaches the same slot as byte offset 8. The method string sits at offset 8 and the
    	/// content type at offset 32 as raw UTF-16 pointers. Offsets 16, 24 and 40 hold handles to
    	/// the header list, stream and token.
    	/// </summary>
    	public unsafe static long RequestAsync2(long instance, long* args)
    	{ return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Parse.Internal.IPlatformHooks)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).RequestAsync((global::System.Uri)WinRTBridge.GCHandledObjects.GCHandleToObject(*args),System.Runtime.InteropServices.Marshal.PtrToStringUni(*(System.IntPtr*)(args + 1)),(global::System.Collections.Generic.IList<global::System.Collections.Generic.KeyValuePair<string,string>>)WinRTBridge.GCHandledObjects.GCHandleToObject(*(long*)((byte*)args + 16)),(global::System.IO.Stream)WinRTBridge.GCHandledObjects.GCHandleToObject(*(long*)((byte*)args + 24)),System.Runtime.InteropServices.Marshal.PtrToStringUni(*(System.IntPtr*)((byte*)args + 32)),(global::System.Threading.CancellationToken)WinRTBridge.GCHandledObjects.GCHandleToObject(*(long*)((byte*)args + 40)))); }
    	/// <summary>
    	/// Reads five slots with no string argument. They hold the Uri, the header list (args[1]),
    	/// the stream at offset 16, the progress reporter at 24 and the CancellationToken at 32.
    	/// </summary>
    	public unsafe static long UploadAsync2(long instance, long* args)
    	{ return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Parse.Internal.IPlatformHooks)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).UploadAsync((global::System.Uri)WinRTBridge.GCHandledObjects.GCHandleToObject(*args),(global::System.Collections.Generic.IList<global::System.Collections.Generic.KeyValuePair<string,string>>)WinRTBridge.GCHandledObjects.GCHandleToObject(args[1]),(global::System.IO.Stream)WinRTBridge.GCHandledObjects.GCHandleToObject(*(long*)((byte*)args + 16)),(global::System.IProgress<global::Parse.ParseUploadProgressEventArgs>)WinRTBridge.GCHandledObjects.GCHandleToObject(*(long*)((byte*)args + 24)),(global::System.Threading.CancellationToken)WinRTBridge.GCHandledObjects.GCHandleToObject(*(long*)((byte*)args + 32)))); }
    }

    public sealed class ParseObjectProxy : ProxyTypeBase
    {
    	
    }

    public sealed class ParseUserProxy : ProxyTypeBase
    {
    	
    }

    public sealed class ParseQueryConstraintProxy : ProxyTypeBase
    {
    	
    }

    public sealed class ParseFileProxy : ProxyTypeBase
    {
    	
    }

    public sealed class CancellationTokenFactory : ProxyTypeBase
    {
    	/// <summary>
    	/// A default CancellationToken can never be canceled, so a token from this factory never
    	/// signals cancellation.
    	/// </summary>
    	public override object CreateInstance()
    	{
    		return new global::System.Threading.CancellationToken();
    	}
    }

    public sealed class CancellationTokenRegistrationFactory : ProxyTypeBase
    {
    	/// <summary>
    	/// A default CancellationTokenRegistration is not tied to any token, and disposing it does
    	/// nothing.
    	/// </summary>
    	public override object CreateInstance()
    	{
    		return new global::System.Threading.CancellationTokenRegistration();
    	}
    }

    public sealed class ParseCloudFunctionProxy : ProxyTypeBase
    {
    	
    }

    public sealed class ParseHookProxy : ProxyTypeBase
    {
    	
    }

    public sealed class ParseSchemaProxy : ProxyTypeBase
    {
    	
    }
}
#pragma warning restore 0108
#endregion
