using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
#if CRT_STARTUP
using CrtImplementationDetails;
#endif
using MelneZo.Internal;
using MelneZo;

internal partial class Module1
{
	// The C runtime start-up plumbing (DllMain reasons, at-exit lists, domain unload) and its
	// native imports are called by nothing here; they stay out of the build.
#if CRT_STARTUP
	[FixedAddressValueType]
	internal static int domainUnloaded;

	[FixedAddressValueType]
	internal static Progress.State vtablesState;

	[FixedAddressValueType]
	internal static bool defaultDomainFlag;

	[FixedAddressValueType]
	internal static Progress.State nativeState;

	[FixedAddressValueType]
	internal static int entered;

	[FixedAddressValueType]
	internal static Progress.State perProcessState;

	[FixedAddressValueType]
	internal static Progress.State perAppDomainState;

	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	[FixedAddressValueType]
	internal static GcRootValue valueRoot;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _getFiberPtrId();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0, Exception p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void ReportModuleLoadFailure();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void RegisterModuleUninitializer(EventHandler p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encode_pointer(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _decode_pointer(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encoded_null();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern int _purecall();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void delete(void* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int VariantClear(tagVARIANT* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void VariantInit(tagVARIANT* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* @new(uint p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SysFreeString(char* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EnableWindow(HWND__* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetWindowPos(HWND__* p0, HWND__* p1, int p2, int p3, int p4, int p5, uint p6);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ScreenToClient(HWND__* p0, tagPOINT* p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ClientToScreen(HWND__* p0, tagPOINT* p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetWindowLongW(HWND__* p0, int p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetWindowLongW(HWND__* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* SetParent(HWND__* p0, HWND__* p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetWindowRect(HWND__* p0, tagRECT* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* GetParent(HWND__* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* memmove(void* p0, void* p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasDllMainReason()
	{
		// uint.MaxValue marks the reason as unset.
		uint num = __native_dllmain_reason;
		int num2;
		if (num == uint.MaxValue)
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		return (byte)num2 != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessAttach()
	{
		return (byte)((__native_dllmain_reason == 1) ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessDetach()
	{
		return (byte)((__native_dllmain_reason == 0) ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasVcclritReason()
	{
		uint num = __native_vcclrit_reason;
		int num2;
		if (num == uint.MaxValue)
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		return (byte)num2 != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanInitialize()
	{
		uint num = __native_dllmain_reason;
		int num2;
		if (num == uint.MaxValue)
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if ((byte)num2 == 0)
		{
			return true;
		}
		uint num3 = __native_vcclrit_reason;
		int num4;
		if (num3 == uint.MaxValue)
		{
			num4 = 0;
		}
		else
		{
			num4 = 1;
		}
		if ((byte)num4 != 0)
		{
			return true;
		}
		int result;
		// When both reason fields are set, initialization is allowed only while the DllMain reason
		// is neither process attach (1) nor detach (0).
		if ((byte)((__native_dllmain_reason == 1) ? 1 : 0) == 0 && (byte)((__native_dllmain_reason == 0) ? 1 : 0) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		int result;
		// Per-appdomain setup counts as pending only while the native startup state is 0.
		if ((IsPerProcessInitNeeded() && !perProcessInitialized) || (IsPerAppDomainInitNeeded() && !perAppDomainInitialized && (int)__native_startup_state == 0))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsModuleInitialized()
	{
		return moduleInitialized;
	}

	internal static void ResetEntered()
	{
		entered = 0;
	}

	internal static void ResetDomainUnloaded()
	{
		domainUnloaded = 0;
	}

	internal static void ResetDefaultDomainFlag()
	{
		defaultDomainFlag = false;
	}

	internal static void ResetPerProcessState()
	{
		perProcessState = Progress.State.Idle;
	}

	internal static void ResetNativeState()
	{
		nativeState = Progress.State.Idle;
	}

	internal static void ResetPerAppDomainState()
	{
		perAppDomainState = Progress.State.Idle;
	}

	internal static void ResetVtablesState()
	{
		vtablesState = Progress.State.Idle;
	}

	internal unsafe static void InitializeDefaultDomainStep(LanguageSupport* b)
	{
		SetStringRoot((GcRootString*)b, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeDefaultDomain();
	}

	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadEvents(LanguageSupport* b)
	{
		SetStringRoot((GcRootString*)b, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(OnDomainUnload);
	}

	internal static void CallAppExit()
	{
		_app_exit_callback();
	}

	internal unsafe static int UninitializeDomain(void* cookie)
	{
		// The exit callbacks run before the init flags are cleared; the native runtime exits only
		// when this domain started it.
		_exit_callback();
		perProcessInitialized = false;
		if (nativeStarted)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			nativeStarted = false;
		}
		perAppDomainInitialized = false;
		return 0;
	}

	[PrePrepareMethod, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		// Only the first unload in a domain that was entered runs the exit callbacks; the exchange
		// on domainUnloaded stops a second run.
		if (entered != 0 && Interlocked.Exchange(ref domainUnloaded, 1) == 0)
		{
			// The default domain is torn down only when the last domain using this module goes.
			bool flag = Interlocked.Decrement(ref allDomainsCount) == 0;
			_app_exit_callback();
			if ((byte)(flag ? 1 : 0) != 0)
			{
				UninitializeDefaultDomain();
			}
		}
	}

	[DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void Cleanup(LanguageSupport* b, Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref allDomainsCount) == 0;
			CallAppExit();
			if (flag)
			{
				UninitializeDefaultDomain();
			}
		}
		catch (Exception exception)
		{
			ThrowNestedModuleLoadException(innerException, exception);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	[DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void LanguageSupportInitialize(LanguageSupport* b)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// Each init step overwrites this root with its own failure text before it runs.
			SetStringRoot((GcRootString*)b, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// The increment is inside a finally of a constrained region, so it cannot be cut
				// off by a thread abort and the flag truly shows whether Cleanup must undo it.
				Interlocked.Increment(ref allDomainsCount);
				flag = true;
			}
			InitializeModule(b);
		}
		catch (Exception innerException)
		{
			// Cleanup runs only when the count was raised, so a failure before that does not lower
			// it.
			if (flag)
			{
				Cleanup(b, innerException);
			}
			// The message is the last step text set in the string root, so the load error names
			// the step that failed.
			ThrowModuleLoadException(GetStringRoot((GcRootString*)b), innerException);
		}
		catch
		{
			if (flag)
			{
				Cleanup(b, null);
			}
			ThrowModuleLoadException(GetStringRoot((GcRootString*)b), null);
		}
	}

	internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* b)
	{
		AllocStringRoot((GcRootString*)b);
		return b;
	}

	internal unsafe static void DestructLanguageSupport(LanguageSupport* b)
	{
		FreeStringRoot((GcRootString*)b);
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootString* AllocStringRoot(GcRootString* b)
	{
		// A handle with no target is made first; its value is stored in the root's first 32-bit
		// slot and the target is set later.
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeStringRoot(GcRootString* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)b = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootString* SetStringRoot(GcRootString* b, string t)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = t;
		return b;
	}

	internal unsafe static string GetStringRoot(GcRootString* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (string)gCHandle.Target;
	}

	internal unsafe static void RegisterAppDomainExit()
	{
		_atexit_m_appdomain((delegate*<void>)(&AppDomainExitHandler));
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureAtExitInitialized()
	{
		if (!IsAtExitInitialized())
		{
			InitializeAtExit();
		}
		return IsAtExitInitialized();
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		// Returns 0 when the at-exit setup could not be done; the appdomain variant returns 1
		// either way.
		if (EnsureAtExitInitialized() == flag)
		{
			// The exit list begins with 128 bytes, room for 32 entries of 4 bytes, and the pointer
			// is kept encoded.
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			onExitBeginModule = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			onExitEndModule = onExitBeginModule;
			exitListSizeModule = 32u;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (EnsureAtExitInitialized() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal unsafe static void InitValueRoot(GcRootValue* b, object value)
	{
		*(int*)b = 0;
		SetValueRoot(b, value);
	}

	[DebuggerStepThrough]
	internal unsafe static System.ValueType GetValueRoot(GcRootValue* b)
	{
		uint num = (uint)(*(int*)b);
		// A zero slot means no handle and gives null.
		if (num != 0)
		{
			IntPtr value = new IntPtr(num);
			return (System.ValueType)GCHandle.FromIntPtr(value).Target;
		}
		return null;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		RuntimeMethodHandle handle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
		IntPtr functionPointer = handle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
#endif

	[DebuggerStepThrough]
	internal unsafe static GcRootObject* AllocObjectRoot(GcRootObject* b)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeObjectRoot(GcRootObject* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)b = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootAppTools* AllocAppToolsRoot(GcRootAppTools* b)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeAppToolsRoot(GcRootAppTools* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)b = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootAddIn* AllocAddInRoot(GcRootAddIn* b)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeAddInRoot(GcRootAddIn* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)b = 0;
	}

	internal unsafe static int ControlsMapDialogRect(CInternalCustomControls* b, tagRECT* rect, int bDLUToPixels)
	{
		int* coords = (int*)rect;
		int top = coords[1];
		int left = coords[0];
		// The native RECT holds left, top, right, bottom at offsets 0..3; System.Drawing wants
		// width and height, so right-left and bottom-top are used; example: (10,20,110,70) becomes
		// 100x50 at (10,20).
		Rectangle rectangle = new Rectangle(left, top, coords[2] - left, coords[3] - top);
		bool toPixels = bDLUToPixels == 1;
		// The managed add-in object is found through a GCHandle stored in the second 32-bit field
		// of the native wrapper object. This offset of 4 assumes 32-bit pointers, as do all the
		// int casts of handles in this file.
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		int result = ((IPAINetCustomControls)gCHandle.Target).MapDialogRect(ref rectangle, toPixels);
		// The result is stored back in RECT order from the Rectangle's edges, so any move or
		// resize made by the add-in reaches the caller.
		coords[3] = rectangle.Bottom;
		coords[0] = rectangle.Left;
		coords[2] = rectangle.Right;
		coords[1] = rectangle.Top;
		return result;
	}

	internal unsafe static int ControlsGetCtrlRect(CInternalCustomControls* b, int inx, tagRECT* rc, int type, uint flags)
	{
		int* coords = (int*)rc;
		int top = coords[1];
		int left = coords[0];
		Rectangle rectangle = new Rectangle(left, top, coords[2] - left, coords[3] - top);
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		int result = ((IPAINetCustomControls)gCHandle.Target).GetCtrlRect(inx, ref rectangle, (enmCtrlRectQueryType)type);
		// The form's border widths are worked out from the gap between its desktop bounds and its
		// client area placed at the stored client position.
		Rectangle clientRect = GlobalGUIInfo.customEditor_Form.ClientRectangle;
		Rectangle bounds = GlobalGUIInfo.customEditor_Form.DesktopBounds;
		clientRect.X = GlobalGUIInfo.pt_client_pos.X + bounds.X;
		clientRect.Y = GlobalGUIInfo.pt_client_pos.Y + bounds.Y;
		int topBorder = clientRect.Top - bounds.Top;
		int leftBorder = clientRect.Left - bounds.Left;
		int rightBorder = bounds.Right - clientRect.Right;
		int bottomBorder = bounds.Bottom - clientRect.Bottom;
		// Index 0 or less without GCF_CLIENT means the rectangle describes the client area: the
		// form is resized to it and the rectangle is widened by the borders into window
		// coordinates.
		// Example: borders of 4 left/right and 30 top/4 bottom turn a 200x100 client into 208x134
		// moved by (-4,-30).
		if (inx <= 0 && (flags & (uint)enmCtrlRectFlags.GCF_CLIENT) == 0u)
		{
			Size size = new Size(rectangle.Width, rectangle.Height);
			GlobalGUIInfo.customEditor_Form.ClientSize = size;
			rectangle.X = rectangle.X - leftBorder;
			rectangle.Y = rectangle.Y - topBorder;
			rectangle.Width = rectangle.Width + rightBorder + leftBorder;
			rectangle.Height = rectangle.Height + bottomBorder + topBorder;
		}
		// GCF_PIXELS shifts the rectangle by the client position and then by the resource editor
		// offset, in that order.
		if ((flags & (uint)enmCtrlRectFlags.GCF_PIXELS) != 0u)
		{
			rectangle.Y = GlobalGUIInfo.pt_client_pos.Y + rectangle.Y;
			rectangle.X = GlobalGUIInfo.pt_client_pos.X + rectangle.X;
			rectangle.Y = GlobalGUIInfo.pt_resedit_offset.Y + rectangle.Y;
			rectangle.X = GlobalGUIInfo.pt_resedit_offset.X + rectangle.X;
		}
		coords[3] = rectangle.Bottom;
		coords[0] = rectangle.Left;
		coords[2] = rectangle.Right;
		coords[1] = rectangle.Top;
		return result;
	}

	internal unsafe static int ControlsGetEditFlags(CInternalCustomControls* b, int inx, uint* caps)
	{
		enmCtrlEditFlags editFlags = enmCtrlEditFlags.CF_DIALOG;
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		int result = ((IPAINetCustomControls)gCHandle.Target).GetEditFlags(inx, ref editFlags);
		*(int*)caps = (int)editFlags;
		return result;
	}

	internal unsafe static int ControlsUpdateCtrl(CInternalCustomControls* b, int inx, uint flags)
	{
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return ((IPAINetCustomControls)gCHandle.Target).UpdateCtrl(inx, (int)flags);
	}

	internal unsafe static int ControlsGetInfoData(CInternalCustomControls* b, PAISTRUCT_CCINFO* t)
	{
		CPAICCInfo info = new CPAICCInfo();
		info.Attach(new IntPtr((void*)t));
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return ((IPAINetCustomControls)gCHandle.Target).GetInfoData(ref info);
	}

	internal unsafe static int ControlsOnSelChange(CInternalCustomControls* b, IPAITokenSelection* toksel, int* bRedraw)
	{
		// Only the exact value 1 counts as true here.
		bool redraw = *bRedraw == 1;
		CPAITokenSelection selection = new CPAITokenSelection();
		selection.Attach(new IntPtr((void*)toksel));
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		int result = ((IPAINetCustomControls)gCHandle.Target).OnSelChange(selection, ref redraw);
		*bRedraw = redraw ? 1 : 0;
		return result;
	}

	internal unsafe static int ControlsUpdateVisibility(CInternalCustomControls* b)
	{
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return ((IPAINetCustomControls)gCHandle.Target).UpdateVisibility();
	}

	internal unsafe static int ControlsOnWindowMessage(CInternalCustomControls* b, uint ui, uint wp, int lp, int* bCancel)
	{
		IntPtr lParam = new IntPtr(lp);
		IntPtr wParam = new IntPtr(wp);
		// The message is made with no window handle; wParam and lParam come from 32-bit values.
		Message message = Message.Create(IntPtr.Zero, (int)ui, wParam, lParam);
		bool cancel = false;
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		((IPAINetCustomControls)gCHandle.Target).OnWindowMessage(message, ref cancel);
		*bCancel = cancel ? 1 : 0;
		return 0;
	}

	internal unsafe static int ControlsIsRightToLeft(CInternalCustomControls* b, int inx, int* bRTL)
	{
		bool rightToLeft = false;
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		int result = ((IPAINetCustomControls)gCHandle.Target).IsRightToLeft(inx, ref rightToLeft);
		*bRTL = rightToLeft ? 1 : 0;
		return result;
	}

	internal unsafe static int ControlsOnTextInput(CInternalCustomControls* b, IPAITokenSelection* toksel, char* text)
	{
		CPAITokenSelection selection = new CPAITokenSelection();
		selection.Attach(new IntPtr((void*)toksel));
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return ((IPAINetCustomControls)gCHandle.Target).OnTextInput(selection, new string(text));
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootCustomControls* AllocCustomControlsRoot(GcRootCustomControls* b)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeCustomControlsRoot(GcRootCustomControls* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)b = 0;
	}

	internal unsafe static IPAINetCustomControls GetCustomControlsRoot(GcRootCustomControls* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (IPAINetCustomControls)gCHandle.Target;
	}

	internal unsafe static int EditorGetInfoData(CInternalCustomEditor* b, PAISTRUCT_CEINFO* ceinfo)
	{
		CPAICEInfo info = new CPAICEInfo();
		info.Attach(new IntPtr((void*)ceinfo));
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return ((IPAINetCustomEditor)gCHandle.Target).GetInfoData(ref info);
	}

	internal unsafe static int EditorGetSize(CInternalCustomEditor* b, tagSIZE* size)
	{
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		Size editorSize = ((IPAINetCustomEditor)gCHandle.Target).GetSize();
		*(int*)size = editorSize.Width;
		*(int*)((nint)size + 4) = editorSize.Height;
		return 0;
	}

	internal unsafe static int EditorPaint(CInternalCustomEditor* b, HDC__* dc)
	{
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return ((IPAINetCustomEditor)gCHandle.Target).Paint((int)dc);
	}

	internal unsafe static int EditorOnWindowMessage(CInternalCustomEditor* b, uint msg, uint wpar, int lpar, int* bCancel)
	{
		IntPtr lParam = new IntPtr(lpar);
		IntPtr wParam = new IntPtr(wpar);
		Message message = Message.Create(IntPtr.Zero, (int)msg, wParam, lParam);
		bool cancel = false;
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		((IPAINetCustomEditor)gCHandle.Target).OnWindowMessage(message, ref cancel);
		*bCancel = cancel ? 1 : 0;
		return 0;
	}

	internal unsafe static int EditorOnSelChange(CInternalCustomEditor* b, IPAITokenSelection* toksel, int* bRedraw)
	{
		bool redraw = *bRedraw == 1;
		CPAITokenSelection selection = new CPAITokenSelection();
		selection.Attach(new IntPtr((void*)toksel));
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		int result = ((IPAINetCustomEditor)gCHandle.Target).OnSelChange(selection, ref redraw);
		*bRedraw = redraw ? 1 : 0;
		return result;
	}

	internal unsafe static int EditorOnSize(CInternalCustomEditor* b, tagSIZE* size)
	{
		Size newSize = new Size(*(int*)size, *(int*)((nint)size + 4));
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return ((IPAINetCustomEditor)gCHandle.Target).OnSize(newSize);
	}

	internal unsafe static int EditorUpdateCtrl(CInternalCustomEditor* b, int inx, uint flags)
	{
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return ((IPAINetCustomEditor)gCHandle.Target).UpdateCtrl(inx, (int)flags);
	}

	internal unsafe static int EditorOnTextInput(CInternalCustomEditor* b, IPAITokenSelection* toksel, char* text)
	{
		CPAITokenSelection selection = new CPAITokenSelection();
		selection.Attach(new IntPtr((void*)toksel));
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return ((IPAINetCustomEditor)gCHandle.Target).OnTextInput(selection, new string(text));
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootCustomEditor* AllocCustomEditorRoot(GcRootCustomEditor* b)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeCustomEditorRoot(GcRootCustomEditor* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)b = 0;
	}

	internal unsafe static IPAINetCustomEditor GetCustomEditorRoot(GcRootCustomEditor* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (IPAINetCustomEditor)gCHandle.Target;
	}

	internal unsafe static int ExportWriterOpen(CInternalExportWriter* b, char* filename)
	{
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		((IPAINetExportWriter)gCHandle.Target).Open(new string(filename));
		return 0;
	}

	internal unsafe static int ExportWriterWrite(CInternalExportWriter* b, char* filename, IPAIStringList* stringlist, IPAIExportOptions* exportoptions)
	{
		CPAIStringList list = new CPAIStringList();
		list.Attach(new IntPtr((void*)stringlist));
		CPAIExportOptions options = new CPAIExportOptions();
		options.Attach(new IntPtr((void*)exportoptions));
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		((IPAINetExportWriter)gCHandle.Target).Write(new string(filename), list, options);
		return 0;
	}

	internal unsafe static int ExportWriterClose(CInternalExportWriter* b, char* filename)
	{
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		((IPAINetExportWriter)gCHandle.Target).Close(new string(filename));
		return 0;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootExportWriter* AllocExportWriterRoot(GcRootExportWriter* b)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeExportWriterRoot(GcRootExportWriter* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)b = 0;
	}

	internal unsafe static IPAINetExportWriter GetExportWriterRoot(GcRootExportWriter* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (IPAINetExportWriter)gCHandle.Target;
	}

	internal unsafe static int ExtProjectConnect(CInternalExtProject* b, IPAIProject* project)
	{
		CPAIProject proj = new CPAIProject();
		proj.Attach(new IntPtr((void*)project));
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return (int)((IPAINetExtProject)gCHandle.Target).Connect(proj);
	}

	internal unsafe static int ExtProjectGetInfo(CInternalExtProject* b, PAISTRUCT_EXTPROJECT* data)
	{
		CPAIExtProject info = new CPAIExtProject();
		info.Attach(new IntPtr((void*)data));
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return (int)((IPAINetExtProject)gCHandle.Target).GetInfo(info);
	}

	internal unsafe static int ExtProjectOpenFiles(CInternalExtProject* b, char* fileid, char* targetfolder, int cookie)
	{
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return (int)((IPAINetExtProject)gCHandle.Target).OpenFiles(new string(fileid), new string(targetfolder), cookie);
	}

	internal unsafe static int ExtProjectClose(CInternalExtProject* b)
	{
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return (int)((IPAINetExtProject)gCHandle.Target).Close();
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootExtProject* AllocExtProjectRoot(GcRootExtProject* b)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeExtProjectRoot(GcRootExtProject* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)b = 0;
	}

	internal unsafe static IPAINetExtProject GetExtProjectRoot(GcRootExtProject* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (IPAINetExtProject)gCHandle.Target;
	}

	internal unsafe static int SegmenterMakeSegments(CInternalSegmenter* b, IPAIToken* token, int action, IPAITokenSegments* segments)
	{
		CPAIToken tok = new CPAIToken();
		tok.Attach(new IntPtr((void*)token));
		// Stops with 1 when the native token cannot be attached, before the add-in is called.
		if (!tok.Attached)
		{
			return 1;
		}
		CPAITokenSegments tokenSegments = new CPAITokenSegments();
		tokenSegments.Attach(new IntPtr((void*)segments));
		if (!tokenSegments.Attached)
		{
			return 1;
		}
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return (int)((IPAINetSegmenter)gCHandle.Target).MakeSegments(tok, (enmParsingTypes)action, tokenSegments);
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootSegmenter* AllocSegmenterRoot(GcRootSegmenter* b)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeSegmenterRoot(GcRootSegmenter* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)b = 0;
	}

	internal unsafe static IPAINetSegmenter GetSegmenterRoot(GcRootSegmenter* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (IPAINetSegmenter)gCHandle.Target;
	}

	internal unsafe static int SpellCheckSetLanguage(CInternalSpellCheck* b, ushort langid, uint codepage)
	{
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return (int)((IPAINetSpellCheck)gCHandle.Target).SetLanguage(langid, codepage);
	}

	internal unsafe static int SpellCheckSetCustomDictionaries(CInternalSpellCheck* b, int count, char** paths)
	{
		string[] array = new string[count];
		int i = 0;
		// A count of zero or less calls the add-in with an empty array; a negative count throws
		// when the array is created.
		if (0 < count)
		{
			do
			{
				// Each path must be a zero-terminated wide string.
				array[i] = new string(paths[i]);
				i++;
			}
			while (i < count);
		}
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return (int)((IPAINetSpellCheck)gCHandle.Target).SetCustomDictionaries(array);
	}

	internal unsafe static int SpellCheckCheckSpelling(CInternalSpellCheck* b, char* word, uint flags, IPAISpellCheckResult* result)
	{
		CPAISpellCheckResult checkResult = new CPAISpellCheckResult();
		checkResult.Attach(new IntPtr((void*)result));
		if (!checkResult.Attached)
		{
			return 1;
		}
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return (int)((IPAINetSpellCheck)gCHandle.Target).CheckSpelling(new string(word), flags, checkResult);
	}

	internal unsafe static int SpellCheckCheckWithDialog(CInternalSpellCheck* b, char* text, IPAISpellCheckResult* result)
	{
		CPAISpellCheckResult checkResult = new CPAISpellCheckResult();
		checkResult.Attach(new IntPtr((void*)result));
		if (!checkResult.Attached)
		{
			return 1;
		}
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		return (int)((IPAINetSpellCheck)gCHandle.Target).CheckWithDialog(new string(text), checkResult);
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootSpellCheck* AllocSpellCheckRoot(GcRootSpellCheck* b)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeSpellCheckRoot(GcRootSpellCheck* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)b = 0;
	}

	internal unsafe static IPAINetSpellCheck GetSpellCheckRoot(GcRootSpellCheck* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (IPAINetSpellCheck)gCHandle.Target;
	}

	internal unsafe static int ResourceInfoGetType(CInternalStandardResourceInfo* b, int* type)
	{
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		IPAINetStandardResourceInfo resourceInfo = (IPAINetStandardResourceInfo)gCHandle.Target;
		*type = resourceInfo.GetType();
		return 0;
	}

	internal unsafe static int ResourceInfoGetData(CInternalStandardResourceInfo* b, char* filepath, int* bTemporary)
	{
		string text = null;
		bool temporary = false;
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		int result = ((IPAINetStandardResourceInfo)gCHandle.Target).GetData(ref text, ref temporary);
		// Copies into a fixed 256-char buffer, cut short to fit, so a longer path does not fit in
		// that buffer.
		CopyStringTruncated(text, filepath, 256);
		*bTemporary = temporary ? 1 : 0;
		return result;
	}

	internal unsafe static int ResourceInfoGetTokenTextPosition(CInternalStandardResourceInfo* b, IPAIToken* token, int* line, int* col, int* len)
	{
		CPAIToken tok = new CPAIToken();
		tok.Attach(new IntPtr((void*)token));
		int lineValue = -1;
		int colValue = -1;
		int lenValue = -1;
		IntPtr value = new IntPtr(*(int*)((nint)b + 4));
		GCHandle gCHandle = (GCHandle)value;
		int result = ((IPAINetStandardResourceInfo)gCHandle.Target).GetTokenTextPosition(tok, ref lineValue, ref colValue, ref lenValue);
		// The out values are written only when the add-in returns 0; otherwise the caller's line,
		// col and len keep what they held before.
		if (result == 0)
		{
			*line = lineValue;
			*col = colValue;
			*len = lenValue;
		}
		return result;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootStandardResourceInfo* AllocStandardResourceInfoRoot(GcRootStandardResourceInfo* b)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeStandardResourceInfoRoot(GcRootStandardResourceInfo* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)b = 0;
	}

	internal unsafe static IPAINetStandardResourceInfo GetStandardResourceInfoRoot(GcRootStandardResourceInfo* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (IPAINetStandardResourceInfo)gCHandle.Target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDefaultDomain()
	{
		// The default domain is recognised by its FriendlyName alone.
		return AppDomain.CurrentDomain.FriendlyName.Equals("DefaultDomain");
	}

	// Four 32-bit GCHandle slots: +0 the add-in object, +4 the application tools wrapper, +8 the
	// add-in wrapper, +12 the add-in's file name.
	internal unsafe static void* m_global;

	/// <summary>
	/// Loads the add-in assembly that the host names in this domain's "PAIFN_AddIn" data, creates
	/// its class that implements IPAINetAddInBase and fills the slots of m_global.
	/// </summary>
	internal unsafe static bool LoadAddIn()
	{
		string file = AppDomain.CurrentDomain.GetData("PAIFN_AddIn") as string;
		if (file == null)
		{
			return false;
		}
		foreach (Type type in Assembly.LoadFrom(file).GetTypes())
		{
			if (type.IsClass && !type.IsAbstract && typeof(IPAINetAddInBase).IsAssignableFrom(type))
			{
				GcRootObject* slots = (GcRootObject*)Marshal.AllocHGlobal(16).ToPointer();
				for (int i = 0; i < 4; i++)
				{
					AllocObjectRoot(slots + i);
				}
				SetObjectRoot(slots, Activator.CreateInstance(type));
				SetObjectRoot(slots + 3, System.IO.Path.GetFileName(file));
				m_global = slots;
				return true;
			}
		}
		return false;
	}

	internal unsafe static int PAIFN_LoadAddIn(PAISTRUCT_INTERFACE_VERSION* ver)
	{
		int* version = (int*)ver;
		// The interface version table is filled before the add-in loads, so the host gets versions
		// even when loading fails; the last four entries are zero.
		version[0] = 71;
		version[1] = 72;
		version[2] = 71;
		version[3] = 71;
		version[4] = 71;
		version[5] = 71;
		version[6] = 71;
		version[7] = 71;
		version[8] = 71;
		version[9] = 0;
		version[10] = 0;
		version[11] = 0;
		version[12] = 0;
		if (!LoadAddIn())
		{
			return 1;
		}
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		object target = gCHandle.Target;
		IPAINetAddInBase netAddIn = (IPAINetAddInBase)target;
		// When the add-in's public LoadAddIn carries the DisregardFunction attribute, its
		// LoadAddIn is skipped and success is reported. GetMethod returns null when no such public
		// instance method exists, and the following call would then throw.
		object[] attributes = target.GetType().GetMethod("LoadAddIn", BindingFlags.Instance | BindingFlags.Public).GetCustomAttributes(typeof(MelneZo.DisregardFunction), false);
		if (attributes != null && attributes.Length > 0)
		{
			return 0;
		}
		return netAddIn.LoadAddIn();
	}

	internal unsafe static int PAIFN_Initialize(PAISTRUCT_INIT* init, IPAIApplicationTools* apptools, IPAIAddIn* addin)
	{
		// Initialization is refused outside the default AppDomain with a failure HRESULT, before
		// any global state is touched.
		if (!"DefaultDomain".Equals(AppDomain.CurrentDomain.FriendlyName))
		{
			return -2147221399;
		}
		// A null m_global, as after PAIFN_Exit, makes initialize fail with 1 instead of reading
		// through it.
		if (m_global == null)
		{
			return 1;
		}
		CPAIAddIn hostAddIn = new CPAIAddIn();
		// The global block keeps GCHandles at fixed offsets: 0 the add-in object, 4 the
		// application tools, 8 the add-in wrapper, 12 the referenced file name string.
		GCHandle addInHandle = (GCHandle)new IntPtr(*(int*)((nint)m_global + 8));
		// The wrapper is stored in its handle before Attach is called, so the attach works on the
		// same rooted instance that is later read back at offset 8.
		addInHandle.Target = hostAddIn;
		((CPAIWrapperBase)addInHandle.Target).Attach(new IntPtr((void*)addin));
		CPAIApplicationTools tools = new CPAIApplicationTools();
		tools.Attach(new IntPtr((void*)apptools));
		GCHandle toolsHandle = (GCHandle)new IntPtr(*(int*)((nint)m_global + 4));
		toolsHandle.Target = tools;
		CPAIInit info = new CPAIInit();
		info.Attach(new IntPtr((void*)init));
		GCHandle fileHandle = (GCHandle)new IntPtr(*(int*)((nint)m_global + 12));
		info.ReferFile = (string)fileHandle.Target;
		GCHandle netAddInHandle = (GCHandle)new IntPtr(*(int*)m_global);
		IPAINetAddInBase netAddIn = (IPAINetAddInBase)netAddInHandle.Target;
		hostAddIn = (CPAIAddIn)addInHandle.Target;
		tools = (CPAIApplicationTools)toolsHandle.Target;
		return netAddIn.Initialize(info, tools, hostAddIn);
	}

	internal unsafe static int PAIFN_Exit()
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		((IPAINetAddInBase)gCHandle.Target).Exit();
		// m_global is cleared after Exit so that a later Initialize returns 1; the other PAIFN_
		// calls read through m_global without a check.
		m_global = null;
		return 0;
	}

	internal unsafe static int PAIFN_GetErrorText(int hr, char* text, int ntext)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetAddInBase netAddIn = (IPAINetAddInBase)gCHandle.Target;
		string errorText = string.Empty;
		int result = netAddIn.GetErrorText(hr, ref errorText);
		// ntext is the caller's buffer size in chars and bounds the copy; a null error text
		// leaves the buffer unchanged.
		CopyStringTruncated(errorText, text, ntext);
		return result;
	}

	internal unsafe static int PAIFN_GetExpImpData(PAISTRUCT_EXPIMPDATA* expimpdata)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		object target = gCHandle.Target;
		CExpImpData data = new CExpImpData();
		data.Attach(new IntPtr((void*)expimpdata));
		((IPAINetExportImport)target).GetExpImpData(data);
		return 0;
	}

	internal unsafe static int PAIFN_GetExportWriter(HKEY__* datakey, CInternalExportWriter** writer)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		// As for Setup and Import, the registry key from the host is not passed on.
		IPAINetExportWriter exportWriter = ((IPAINetExportImport)gCHandle.Target).GetExportWriter(null);
		// The host gets a block whose GCHandle at +4 holds the writer, as ExportWriterOpen,
		// ExportWriterWrite and ExportWriterClose read it.
		CInternalExportWriter* block = (CInternalExportWriter*)Marshal.AllocHGlobal(sizeof(CInternalExportWriter)).ToPointer();
		*(int*)block = 0;
		AllocExportWriterRoot((GcRootExportWriter*)((nint)block + 4));
		SetExportWriterRoot((GcRootExportWriter*)((nint)block + 4), exportWriter);
		*writer = block;
		return 0;
	}

	internal unsafe static int PAIFN_DisregardFunction(char* name, int* pbDisregard)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		Type type = gCHandle.Target.GetType();
		string text = new string(name);
		// Names without the PAIFN_ prefix get -1, and pbDisregard is left unwritten.
		if (!text.StartsWith("PAIFN_"))
		{
			return -1;
		}
		text = text.Remove(0, "PAIFN_".Length);
		// pbDisregard is only ever set to 1; when the add-in implements the method, the caller's
		// value is left as it was.
		if (!MethodFinder.ImplementsMethod(type, text))
		{
			*pbDisregard = 1;
		}
		return 0;
	}

	internal unsafe static int PAIFN_Setup(HKEY__* datakey)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		// The registry key from the host is not passed on; Setup always gets null.
		return ((IPAINetAddInBase)gCHandle.Target).Setup(null);
	}

	internal unsafe static int PAIFN_Import(char* filename, HKEY__* datakey, IPAIImport* import)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetExportImport netExportImport = (IPAINetExportImport)gCHandle.Target;
		CPAIImport importData = new CPAIImport();
		importData.Attach(new IntPtr((void*)import));
		// The data key is dropped here as well; Import gets null for it.
		return netExportImport.Import(new string(filename), null, importData);
	}

	internal unsafe static int PAIFN_ParseFile(char* filename, int action, IPAICustomFile* customfile)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetParser netParser = (IPAINetParser)gCHandle.Target;
		CPAICustomFile file = null;
		// A null custom file pointer is passed on as a null wrapper, not as an empty one.
		if (customfile != null)
		{
			file = new CPAICustomFile();
			file.Attach(new IntPtr((void*)customfile));
		}
		return (int)netParser.ParseFile(new string(filename), (enmParsingTypes)action, file);
	}

	internal unsafe static int PAIFN_GetCustomParserData(PAISTRUCT_CUSTOMPARSERDATA* customparserdata)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetParser netParser = (IPAINetParser)gCHandle.Target;
		CPAICustomParserData data = new CPAICustomParserData();
		data.Attach(new IntPtr((void*)customparserdata));
		return netParser.GetCustomParserData(ref data);
	}

	internal unsafe static int PAIFN_EditCustomFileOptions(IPAIFileOptions** opts, int numopts, int select)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetParser netParser = (IPAINetParser)gCHandle.Target;
		CPAIFileOptions[] array = new CPAIFileOptions[numopts];
		int i = 0;
		if (0 < numopts)
		{
			do
			{
				CPAIFileOptions options = new CPAIFileOptions();
				// opts is an array of 32-bit pointers, so element i is read at byte offset i*4.
				IntPtr intPtr = new IntPtr(*(int*)(i * 4 + (nint)opts));
				options.Attach(intPtr);
				array[i] = options;
				i++;
			}
			while (i < numopts);
		}
		return netParser.EditCustomFileOptions(array, select);
	}

	internal unsafe static int PAIFN_GetTargetPathRule(int index, char** name, char** desc, char** path)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetParser netParser = (IPAINetParser)gCHandle.Target;
		// The current values are read from the caller's pointers first and passed in by ref, so
		// each pointer must point to a readable string on entry.
		string ruleName = new string(*name);
		string ruleDesc = new string(*desc);
		string rulePath = new string(*path);
		int result = netParser.GetTargetPathRule(index, ref ruleName, ref ruleDesc, ref rulePath);
		*name = ToBstr(ruleName);
		*desc = ToBstr(ruleDesc);
		*path = ToBstr(rulePath);
		return result;
	}

	internal unsafe static int PAIFN_QueryTargetPath(char* par, char* projectpath, char* srcpath, ushort langid, char** result)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetParser netParser = (IPAINetParser)gCHandle.Target;
		string targetPath = string.Empty;
		int status = netParser.QueryTargetPath(new string(par), new string(projectpath), new string(srcpath), langid, ref targetPath);
		// An empty result leaves the caller's pointer untouched, so the native side must treat an
		// unchanged pointer as "no path".
		if (targetPath != string.Empty)
		{
			*result = ToBstr(targetPath);
		}
		return status;
	}

	internal unsafe static int PAIFN_TagString(char* str, char** tagstr, int reason, uint flags)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		string tagged = ((IPAINetTagging)gCHandle.Target).TagString(new string(str), (enmTagReasons)reason, (int)flags);
		// A null result from the add-in is reported as 1 and leaves the out pointer unwritten.
		if (tagged == null)
		{
			return 1;
		}
		*tagstr = ToBstr(tagged);
		return 0;
	}

	internal unsafe static int PAIFN_UntagString(char* tagged_str, char** orig_string, int reason, uint flags)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		string untagged = ((IPAINetTagging)gCHandle.Target).UntagString(new string(tagged_str), (enmTagReasons)reason, (int)flags);
		if (untagged == null)
		{
			return 1;
		}
		*orig_string = ToBstr(untagged);
		return 0;
	}

	internal unsafe static int PAIFN_GetCommonTag(int index, char** tagstr, int reason, uint flags)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetCustomResource netCustomResource = (IPAINetCustomResource)gCHandle.Target;
		string tag = string.Empty;
		// Any nonzero result from the add-in is reduced to 1, and the out pointer is written only
		// on success.
		if (netCustomResource.GetCommonTag(index, ref tag, reason, (int)flags) != 0)
		{
			return 1;
		}
		*tagstr = ToBstr(tag);
		return 0;
	}

	// A resource type comes as a string, or as an integer id below 0x10000 in the pointer itself.
	internal unsafe static object ToResourceType(char* restype)
	{
		if ((ulong)restype < 0x10000uL)
		{
			return (int)(ulong)restype;
		}
		return new string(restype);
	}

	internal unsafe static int PAIFN_RscCheckType(char* restype, IPAIResData* resdata)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		CPAIResData resData = new CPAIResData();
		resData.Attach(new IntPtr((void*)resdata));
		return (int)((IPAINetCustomResource)gCHandle.Target).RscCheckType(ToResourceType(restype), resData);
	}

	internal unsafe static int PAIFN_RscScan(char* restype, IPAIResource* resource, IPAIResData* resdata, int action)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		CPAIResource res = new CPAIResource();
		res.Attach(new IntPtr((void*)resource));
		CPAIResData resData = new CPAIResData();
		resData.Attach(new IntPtr((void*)resdata));
		return (int)((IPAINetCustomResource)gCHandle.Target).RscScan(ToResourceType(restype), res, resData, action);
	}

	internal unsafe static int PAIFN_GetResourceDisplays(IPAIResource* resource, PAISTRUCT_RESOURCEDISPLAY*** displays, int* count)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		CPAIResource res = new CPAIResource();
		res.Attach(new IntPtr((void*)resource));
		System.Collections.Generic.List<CPAIResourceDisplay> list = new System.Collections.Generic.List<CPAIResourceDisplay>();
		int result = (int)((IPAINetResourceDisplays)gCHandle.Target).GetResourceDisplays(res, ref list);
		// Each display holds its own block; a root keeps them alive while the host reads the
		// array of their addresses.
		GCHandle.Alloc(list);
		nint* array = (nint*)Marshal.AllocHGlobal(list.Count * sizeof(nint)).ToPointer();
		for (int i = 0; i < list.Count; i++)
		{
			array[i] = list[i].GetPtr();
		}
		*displays = (PAISTRUCT_RESOURCEDISPLAY**)array;
		*count = list.Count;
		return result;
	}

	internal unsafe static int PAIFN_GetStandardResourceInfo(IPAIResource* resource, int displayId, CInternalStandardResourceInfo** info)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		CPAIResource res = new CPAIResource();
		res.Attach(new IntPtr((void*)resource));
		IPAINetStandardResourceInfo resourceInfo = ((IPAINetResourceDisplays)gCHandle.Target).GetStandardResourceInfo(res, displayId);
		// The host gets a block whose GCHandle at +4 holds the info, as ResourceInfoGetType,
		// ResourceInfoGetData and ResourceInfoGetTokenTextPosition read it.
		CInternalStandardResourceInfo* block = (CInternalStandardResourceInfo*)Marshal.AllocHGlobal(sizeof(CInternalStandardResourceInfo)).ToPointer();
		*(int*)block = 0;
		AllocStandardResourceInfoRoot((GcRootStandardResourceInfo*)((nint)block + 4));
		SetStandardResourceInfoRoot((GcRootStandardResourceInfo*)((nint)block + 4), resourceInfo);
		*info = block;
		return 0;
	}

	internal unsafe static int PAIFN_CreateCustomEditor(IPAIResourceEditor* editor, IPAIResource* resource, CInternalCustomEditor** customeditor)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		CPAIResourceEditor resEditor = new CPAIResourceEditor();
		resEditor.Attach(new IntPtr((void*)editor));
		CPAIResource res = new CPAIResource();
		res.Attach(new IntPtr((void*)resource));
		IPAINetCustomEditor customEditor = ((IPAINetCustomGUI)gCHandle.Target).CreateCustomEditor(resEditor, res);
		// The host gets a block whose GCHandle at +4 holds the editor, as the Editor* functions
		// read it.
		CInternalCustomEditor* block = (CInternalCustomEditor*)Marshal.AllocHGlobal(sizeof(CInternalCustomEditor)).ToPointer();
		*(int*)block = 0;
		AllocCustomEditorRoot((GcRootCustomEditor*)((nint)block + 4));
		SetCustomEditorRoot((GcRootCustomEditor*)((nint)block + 4), customEditor);
		*customeditor = block;
		return 0;
	}

	internal unsafe static int PAIFN_GetToolInfo(int nIndex, PAISTRUCT_TOOLINFO* toolinfo)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		CPAIToolInfo info = new CPAIToolInfo();
		info.Attach(new IntPtr((void*)toolinfo));
		uint result = ((IPAINetTools)gCHandle.Target).GetToolInfo(nIndex, ref info);
		return (int)result;
	}

	internal unsafe static int PAIFN_ToolOptimizeLayout(int nIndex, IPAIResource* resource, PAISTRUCT_OPTIMIZELAYOUT* options)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetTools netTools = (IPAINetTools)gCHandle.Target;
		CPAIOptimizeLayout layoutOptions = new CPAIOptimizeLayout();
		layoutOptions.Attach(new IntPtr((void*)options));
		CPAIResource res = new CPAIResource();
		res.Attach(new IntPtr((void*)resource));
		return (int)netTools.ToolOptimizeLayout(nIndex, res, layoutOptions);
	}

	internal unsafe static int PAIFN_ExecuteTool(int nIndex, IPAIApplicationTools* apptools)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetTools netTools = (IPAINetTools)gCHandle.Target;
		CPAIApplicationTools tools = new CPAIApplicationTools();
		tools.Attach(new IntPtr((void*)apptools));
		return (int)netTools.ExecuteTool(nIndex, tools);
	}

	internal unsafe static int PAIFN_BeginCheckTokens(IPAIResource* resource, IPAITokenCheck* checker)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetTokenCheck netTokenCheck = (IPAINetTokenCheck)gCHandle.Target;
		CPAIResource res = new CPAIResource();
		res.Attach(new IntPtr((void*)resource));
		CPAITokenCheck check = new CPAITokenCheck();
		check.Attach(new IntPtr((void*)checker));
		// The add-in is called only when every native object attached; otherwise 1 is returned
		// without a call.
		if (res.Attached && check.Attached)
		{
			return (int)netTokenCheck.BeginCheckTokens(res, check);
		}
		return 1;
	}

	internal unsafe static int PAIFN_CheckToken(IPAIToken* tok, IPAIResource* resource, IPAITokenCheck* checker)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetTokenCheck netTokenCheck = (IPAINetTokenCheck)gCHandle.Target;
		CPAIToken token = new CPAIToken();
		token.Attach(new IntPtr((void*)tok));
		CPAIResource res = new CPAIResource();
		res.Attach(new IntPtr((void*)resource));
		CPAITokenCheck check = new CPAITokenCheck();
		check.Attach(new IntPtr((void*)checker));
		if (res.Attached && check.Attached && token.Attached)
		{
			return (int)netTokenCheck.CheckToken(token, res, check);
		}
		return 1;
	}

	internal unsafe static int PAIFN_EndCheckTokens(IPAIResource* resource, IPAITokenCheck* checker)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetTokenCheck netTokenCheck = (IPAINetTokenCheck)gCHandle.Target;
		CPAIResource res = new CPAIResource();
		res.Attach(new IntPtr((void*)resource));
		CPAITokenCheck check = new CPAITokenCheck();
		check.Attach(new IntPtr((void*)checker));
		if (res.Attached && check.Attached)
		{
			return (int)netTokenCheck.EndCheckTokens(res, check);
		}
		return 1;
	}

	internal unsafe static int PAIFN_GetCustomCheckOption(int check, char** text)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetTokenCheck netTokenCheck = (IPAINetTokenCheck)gCHandle.Target;
		string option = string.Empty;
		uint result = netTokenCheck.GetCustomCheckOption(check, ref option);
		// As in the target path query, an empty option text means no BSTR is written to the out
		// pointer.
		if (option != string.Empty)
		{
			*text = ToBstr(option);
		}
		return (int)result;
	}

	internal unsafe static int PAIFN_Translate(char* str, int minmatch, int maxcount, IPAITranslations* trans)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetTranslations netTranslations = (IPAINetTranslations)gCHandle.Target;
		CPAITranslations translations = new CPAITranslations();
		translations.Attach(new IntPtr((void*)trans));
		if (!translations.Attached)
		{
			return 1;
		}
		return (int)netTranslations.Translate(new string(str), minmatch, maxcount, translations);
	}

	internal unsafe static int PAIFN_GetTerminology(char* str, IPAITranslations* trans, int cookie)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetTranslations netTranslations = (IPAINetTranslations)gCHandle.Target;
		CPAITranslations translations = new CPAITranslations();
		translations.Attach(new IntPtr((void*)trans));
		if (!translations.Attached)
		{
			return 1;
		}
		return (int)netTranslations.GetTerminology(new string(str), translations, cookie);
	}

	internal unsafe static int PAIFN_GetConcordances(char* str, int minmatch, int maxcount, IPAITranslations* trans)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetTranslations netTranslations = (IPAINetTranslations)gCHandle.Target;
		CPAITranslations translations = new CPAITranslations();
		translations.Attach(new IntPtr((void*)trans));
		if (!translations.Attached)
		{
			return 1;
		}
		return (int)netTranslations.GetConcordances(new string(str), minmatch, maxcount, translations);
	}

	internal unsafe static int PAIFN_StoreTranslation(char* scstr, char* trnstr, ushort lang1, ushort lang2, int cat)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		return (int)((IPAINetTranslations)gCHandle.Target).StoreTranslation(new string(scstr), new string(trnstr), lang1, lang2, cat);
	}

	internal unsafe static int PAIFN_GetSpellCheckData(ushort langid, PAISTRUCT_SPELLCHECKDATA* spellcheckdata)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetSpelling netSpelling = (IPAINetSpelling)gCHandle.Target;
		CPAISpellCheckData data = new CPAISpellCheckData();
		data.Attach(new IntPtr((void*)spellcheckdata));
		if (!data.Attached)
		{
			return 1;
		}
		return (int)netSpelling.GetSpellCheckData(langid, data);
	}

	internal unsafe static int PAIFN_AbortFunction(int cookie)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		return ((IPAINetAddInBase)gCHandle.Target).AbortFunction(cookie);
	}

	internal unsafe static int PAIFN_ToolGetTaggingData(int tagFormat, PAISTRUCT_TAGGING* data)
	{
		IntPtr value = new IntPtr(*(int*)m_global);
		GCHandle gCHandle = (GCHandle)value;
		IPAINetTools netTools = (IPAINetTools)gCHandle.Target;
		CPAITagging tagging = null;
		int result = (int)netTools.GetTaggingData(tagFormat, ref tagging);
		// A null tagging object from the add-in gives 1, whatever status the add-in returned.
		if (tagging == null)
		{
			return 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootObject* SetObjectRoot(GcRootObject* b, object t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	internal unsafe static object GetObjectRoot(GcRootObject* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return gCHandle.Target;
	}

	internal unsafe static object DerefObjectRoot(GcRootObject* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return gCHandle.Target;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootAppTools* SetAppToolsRoot(GcRootAppTools* b, CPAIApplicationTools t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	internal unsafe static CPAIApplicationTools GetAppToolsRoot(GcRootAppTools* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return (CPAIApplicationTools)gCHandle.Target;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootAddIn* SetAddInRoot(GcRootAddIn* b, CPAIAddIn t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	internal unsafe static CPAIAddIn GetAddInRoot(GcRootAddIn* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return (CPAIAddIn)gCHandle.Target;
	}

	internal unsafe static CPAIAddIn DerefAddInRoot(GcRootAddIn* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return (CPAIAddIn)gCHandle.Target;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootExportWriter* SetExportWriterRoot(GcRootExportWriter* b, IPAINetExportWriter t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootCustomControls* SetCustomControlsRoot(GcRootCustomControls* b, IPAINetCustomControls t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootCustomEditor* SetCustomEditorRoot(GcRootCustomEditor* b, IPAINetCustomEditor t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootSpellCheck* SetSpellCheckRoot(GcRootSpellCheck* b, IPAINetSpellCheck t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootSegmenter* SetSegmenterRoot(GcRootSegmenter* b, IPAINetSegmenter t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootStandardResourceInfo* SetStandardResourceInfoRoot(GcRootStandardResourceInfo* b, IPAINetStandardResourceInfo t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	internal unsafe static GcRootExtProject* SetExtProjectRoot(GcRootExtProject* b, IPAINetExtProject t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	internal unsafe static void CopyToBuffer(char* buffer, string data, int bufferlen)
	{
		int length;
		IntPtr intPtr = Marshal.StringToHGlobalUni(data);
		// The copy length counts the terminator; when the string plus terminator does not fit, the
		// buffer length is used and the text is cut short. A bufferlen of zero or less gives a
		// negative length, so callers must pass at least 1.
		if (data.Length + 1 <= bufferlen)
		{
			length = data.Length + 1;
		}
		else
		{
			length = bufferlen;
		}
		// Copies length-1 UTF-16 chars, 2 bytes each; example: "abc" into a 10-char buffer gives
		// length 4 and copies 6 bytes.
		memmove(buffer, (void*)intPtr, (uint)(length * 2 - 2));
		*(short*)((long)(length - 1) * 2L + (nint)buffer) = 0;
		// The unmanaged copy from StringToHGlobalUni is freed here once its bytes have been moved
		// into the caller's buffer.
		Marshal.FreeHGlobal(intPtr);
	}

	internal unsafe static void WriteUInt(uint* val, int data)
	{
		IntPtr ptr = new IntPtr(val);
		Marshal.WriteInt32(ptr, data);
	}

	internal unsafe static void WriteUShort(ushort* val, short data)
	{
		IntPtr intPtr = new IntPtr(val);
		Marshal.WriteInt16(intPtr, data);
	}

	internal unsafe static char* ToUnicodePointer(string data)
	{
		// The returned global memory belongs to the caller, who must free it with
		// Marshal.FreeHGlobal.
		IntPtr intPtr = Marshal.StringToHGlobalUni(data);
		return (char*)intPtr.ToPointer();
	}

	internal unsafe static void* ToUnicodeBuffer(string data)
	{
		IntPtr intPtr = Marshal.StringToHGlobalUni(data);
		return intPtr.ToPointer();
	}

	internal unsafe static int ReadUShort(ushort* data)
	{
		IntPtr intPtr = new IntPtr(data);
		// The value is read as a signed 16-bit number, so values of 0x8000 and above come back
		// negative.
		return Marshal.ReadInt16(intPtr);
	}

	internal static int UnboxInt(System.ValueType val)
	{
		// Throws when val is null or not a boxed int.
		return (int)val;
	}

	internal unsafe static void ToVariant(object obj, tagVARIANT* variant)
	{
		IntPtr intPtr = new IntPtr(variant);
		// This fills the caller's VARIANT in place; a VARIANT already holding data is overwritten
		// without being cleared.
		Marshal.GetNativeVariantForObject(obj, intPtr);
	}

	internal unsafe static byte[] ToByteArray(void* source, int size)
	{
		byte[] array = new byte[size];
		IntPtr ptr = new IntPtr(source);
		// size must not be negative, and source must hold at least size bytes.
		Marshal.Copy(ptr, array, 0, size);
		return array;
	}

	internal unsafe static object FromVariant(tagVARIANT* variant)
	{
		IntPtr ptr = new IntPtr(variant);
		return Marshal.GetObjectForNativeVariant(ptr);
	}

	internal unsafe static void CopyBytes(byte[] source, void* dest)
	{
		IntPtr ptr = new IntPtr(dest);
		// Copies all of source; dest must hold at least source.Length bytes.
		Marshal.Copy(source, 0, ptr, source.Length);
	}

	internal unsafe static void CopyStringTruncated(string source, void* dest, int maxelements)
	{
		if (source != null)
		{
			IntPtr intPtr = Marshal.StringToHGlobalUni(source);
			void* value = intPtr.ToPointer();
			// maxelements is the destination size in chars. A null source writes nothing, so dest
			// keeps its earlier contents.
			wcsncpy_s((char*)dest, (uint)maxelements, (char*)value, uint.MaxValue);
			Marshal.FreeHGlobal(intPtr);
		}
	}

	internal unsafe static char* ToBstr(string data)
	{
		IntPtr intPtr = Marshal.StringToHGlobalUni(data);
		// Byte length is twice the char count, so a five-char string gives a ten-byte BSTR. A null
		// data string throws on the Length read.
		char* bstr = SysAllocStringByteLen((sbyte*)intPtr.ToPointer(), (uint)(data.Length << 1));
		Marshal.FreeHGlobal(intPtr);
		return bstr;
	}
}
