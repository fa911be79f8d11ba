/*
 * Gathers static helpers that work on native objects through raw pointers and fixed byte offsets,
 * so each helper depends on the memory layout it reads. Lazily created singletons (fq, ft) are
 * created on first request and torn down by clearing the static before freeing the old instance.
 * Parameter elements keep committed, current and stored copies of a value, plus changed and
 * pending flags; the Commit, Revert, Store and Restore helpers move values between these copies.
 * Module start-up takes a reference on tq and records a failure message in a GC handle before the
 * risky step. Unload and exit paths later drop that reference, and exit functions are appended to
 * a growable list of encoded pointers under a reference-counted monitor lock.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.SymbolStore;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Threading;
using b;
using std;

namespace b;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps each of these value-type statics at one address for its
	/// lifetime, so native code holding that address stays valid; the four Progress fields start at
	/// NotStarted again only through the matching Reset methods.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress FirstPhaseProgress;

	/// <summary>
	/// OnDomainUnload sets this to 1 with Interlocked.Exchange, so only the first caller after
	/// initialization runs the unload steps; ResetUninitializeStarted puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int UninitializeStarted;

	[FixedAddressValueType]
	internal static Progress SecondPhaseProgress;

	/// <summary>
	/// While this is 0, OnDomainUnload returns at once and neither runs exit callbacks nor drops a
	/// tq reference.
	/// </summary>
	[FixedAddressValueType]
	internal static int InitializeCompleted;

	[FixedAddressValueType]
	internal static Progress ThirdPhaseProgress;

	[FixedAddressValueType]
	internal static bool InitializationFlag;

	[FixedAddressValueType]
	internal static Progress FourthPhaseProgress;

	/// <summary>
	/// Holds the end of the exit list only in encoded form; _initatexit_app_domain sets it equal to
	/// the begin pointer, which marks an empty list.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw form of a GCHandle; GetLockHandle turns it back into a boxed GCHandle, and a null value
	/// means no handle is stored.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* LockHandle;

	/// <summary>
	/// Counts InitializeLock and AddLockReference calls minus ReleaseLock calls; it is reset to 0
	/// whenever a fresh lock object is created, and akn runs when it falls to exactly zero.
	/// </summary>
	[FixedAddressValueType]
	internal static int LockReferenceCount;

	/// <summary>
	/// Capacity of the exit list in four-byte entries, not in bytes; the initial 128-byte block
	/// gives 32.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Encoded start of the exit list; every reader must pass it through DecodePointer before using
	/// it as an address.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Windows API that reverses EncodePointer; _atexit_helper decodes the list bounds before doing
	/// pointer arithmetic on them.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	/// <summary>
	/// Windows API counterpart that encodes a pointer; the exit-list bounds are only ever stored
	/// after passing through it.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxQueryExceptionSize();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* NewArray(uint size);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* exceptionPointers);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* exceptionObject, int flag);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* exception, void* type, int adjectives, void* buffer);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* __RTDynamicCast(void* objectPointer, int offset, void* sourceType, void* targetType, int isReference);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrDestroy(void* exceptionPtr);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* pointer, uint size);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __std_exception_copy(__std_exception_data* source, __std_exception_data* destination);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrCopy(void* destination, void* source);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* exceptionPointers, void* frameInfo);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteArray(void* pointer, uint size);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteArray(void* pointer);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __std_exception_destroy(__std_exception_data* data);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* pointer);

	/// <summary>
	/// Raw allocator; callers in this class cast its result and, where a constructor is needed, run
	/// it separately and free the block if that constructor throws.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint size);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Called from ProcessExitCallback, and only while tt is set.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint milliseconds);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);

	/// <summary>
	/// Hands self to the native destroy routine; the object must not be read again until it is
	/// assigned anew.
	/// </summary>
	internal unsafe static void DestroyExceptionPtr(exception_ptr* self)
	{
		__ExceptionPtrDestroy((void*)self);
	}

	/// <summary>
	/// Copies _Rhs into self through the native routine and returns self, so it can be used the way
	/// an assignment operator is used.
	/// </summary>
	[SpecialName]
	internal unsafe static exception_ptr* AssignExceptionPtr(exception_ptr* self, exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy((void*)self, (void*)_Rhs);
		return self;
	}

	/// <summary>
	/// Zeroes the first 32-bit word of self and ignores other, so an assigned container never takes
	/// over other's first word.
	/// </summary>
	[SpecialName]
	internal unsafe static _Container_base12* AssignContainerBase(_Container_base12* self, _Container_base12* other)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Copies the parent's first 32-bit word into the iterator; with a null parent the iterator is
	/// left exactly as it was.
	/// </summary>
	internal unsafe static void InitIteratorBase(_Iterator_base12* self, _Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(int*)self = *(int*)_Parent;
		}
	}

	/// <summary>
	/// Returns the static fo as is, with no creation step, so it can be null.
	/// </summary>
	internal unsafe static Bridge* GetBridge()
	{
		return fo;
	}

	internal unsafe static void DestroyBridge(Bridge* self)
	{
	}

	internal unsafe static DebugLog* GetDebugLog()
	{
		return fp;
	}

	/// <summary>
	/// Ignores both arguments and reports success every time.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool SetDebugLevel(DebugDestination destination, ValuesDebugLevel newDebugLevel)
	{
		return true;
	}

	internal unsafe static void DestroyDeviceInterface(DeviceInterface* self)
	{
	}

	/// <summary>
	/// Works on the static singleton fq, not on self. fq is nulled before the nested call, so that
	/// call sees null and returns, and the old instance is then freed exactly once. Example: fq = P
	/// leads to eventCollector = P, then fq = null, then the nested call does nothing, then
	/// delete(P).
	/// </summary>
	internal unsafe static void DestroyEventCollector(EventCollector* self)
	{
		EventCollector* eventCollector = fq;
		if (fq != null)
		{
			fq = null;
			DestroyEventCollector(eventCollector);
			delete(eventCollector);
		}
		fq = null;
	}

	/// <summary>
	/// Same teardown of the fq singleton as DestroyEventCollector; the nested call with flag 1
	/// frees the old instance. Bit 0 of flags then decides whether self is freed too. self is
	/// returned in either case, even after it has been freed.
	/// </summary>
	internal unsafe static void* DeleteEventCollector(EventCollector* self, uint flags)
	{
		EventCollector* eventCollector = fq;
		if (fq != null)
		{
			fq = null;
			DeleteEventCollector(eventCollector, 1u);
		}
		fq = null;
		if ((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}

	/// <summary>
	/// Creates the singleton on first use with a raw 1-byte allocation and runs no constructor;
	/// later calls return the same pointer until a Destroy or Delete call sets fq back to null.
	/// </summary>
	internal unsafe static EventCollector* GetEventCollector()
	{
		if (fq == null)
		{
			fq = (EventCollector*)@new(1u);
		}
		return fq;
	}

	internal unsafe static void AddUserEvent(EventCollector* self, uint user, uint set)
	{
	}

	/// <summary>
	/// NotifyParameterChange sends every non-internal change here with a user code of 0, 1 or 2;
	/// the body has no statements.
	/// </summary>
	internal unsafe static void AddParameterEvent(EventCollector* self, uint tag, uint value, uint user, uint set)
	{
	}

	internal unsafe static ParameterStorage* GetParameterStorage()
	{
		return fr;
	}

	internal unsafe static void DestroyParameterStorage(ParameterStorage* self)
	{
	}

	internal unsafe static RealTimeClock* GetRealTimeClock()
	{
		return fs;
	}

	internal static void SetSummerTimeSwitchMode(ValuesSummerTimeSwitchMode switchMode)
	{
	}

	/// <summary>
	/// Tears down the static ft singleton by the same steps as DestroyEventCollector: ft is cleared
	/// first so the nested call returns at once, then the old instance is freed.
	/// </summary>
	internal unsafe static void DestroyVentilationControlUnit(VentilationControlUnit* self)
	{
		VentilationControlUnit* ventilationControlUnit = ft;
		if (ft != null)
		{
			ft = null;
			DestroyVentilationControlUnit(ventilationControlUnit);
			delete(ventilationControlUnit);
		}
		ft = null;
	}

	/// <summary>
	/// Mirrors DeleteEventCollector for ft: the nested call with flag 1 frees the old singleton,
	/// and bit 0 of flags decides whether self is freed.
	/// </summary>
	internal unsafe static void* DeleteVentilationControlUnit(VentilationControlUnit* self, uint flags)
	{
		VentilationControlUnit* ventilationControlUnit = ft;
		if (ft != null)
		{
			ft = null;
			DeleteVentilationControlUnit(ventilationControlUnit, 1u);
		}
		ft = null;
		if ((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}

	internal unsafe static void UpdateVentilationControlUnit(VentilationControlUnit* self)
	{
	}

	/// <summary>
	/// Passes every argument to vp, with the three extra trailing arguments fixed at zero, and
	/// returns its result unchanged.
	/// </summary>
	internal unsafe static int NumberToString(int number, sbyte* pString, byte basis, short fixSize, sbyte fillChar)
	{
		return vp(number, pString, basis, fixSize, fillChar, 0, 0, 0);
	}

	/// <summary>
	/// Swaps the high and low four bits. Example: 0xA5 gives 0x0A from the right shift and 0x50
	/// from the byte-truncated multiply by 16, so the result is 0x5A. A null pointer yields 0.
	/// </summary>
	internal unsafe static byte SwapNibbles(byte* pValue)
	{
		byte result = 0;
		if (pValue != null)
		{
			byte value = *pValue;
			result = (byte)((byte)(value >> 4) + (byte)(value * 16));
		}
		return result;
	}

	internal static int ScaleValue(int value)
	{
		// Casting value + 99 to uint tests -99 <= value <= 99 in one comparison, because any value
		// below -99 wraps to a huge number. Example: 50 gives 149 and uses ads(value, 1); 100
		// gives 199 and -100 gives uint.MaxValue, both using ads(value, 2).
		int result = ((unchecked((uint)(value + 99) <= 198u) ? ads(value, 1) : ads(value, 2)));
		return result;
	}

	internal static int ScaleByExponent(int value, int exponent)
	{
		// Exponents 0 to 255 go to ads as a byte. A negative exponent becomes a huge uint and,
		// like one above 255, returns value unchanged. Example: -1 or 256 returns value.
		return ((unchecked((uint)exponent <= 255u)) ? ads(value, unchecked((byte)exponent)) : value);
	}

	/// <summary>
	/// Unpacks the standard packed DOS date and time: date bits 9-15 hold the year offset, bits 5-8
	/// the month and bits 0-4 the day; time bits 11-15 hold the hour, bits 5-10 the minute and bits
	/// 0-4 the seconds halved. Example: time 29642 is 14 &lt;&lt; 11 plus 30 &lt;&lt; 5 plus 10,
	/// which gives 14, 30 and 20 seconds. Bytes 8-9 are zeroed. A null target writes nothing.
	/// </summary>
	internal unsafe static void DosDateTimeToDateTime(DateTime* pDateTime, ushort date, ushort time)
	{
		if (pDateTime != null)
		{
			*(short*)pDateTime = (short)((date >>> 9) + 1980);
			*(sbyte*)((nint)pDateTime + 2L) = (sbyte)((byte)((date >> 5) & 0xF));
			*(sbyte*)((nint)pDateTime + 3L) = (sbyte)(date & 0x1F);
			*(sbyte*)((nint)pDateTime + 4L) = (sbyte)(time >> 11);
			*(sbyte*)((nint)pDateTime + 5L) = (sbyte)((byte)((time >> 5) & 0x3F));
			*(sbyte*)((nint)pDateTime + 6L) = (sbyte)((time & 0x1F) << 1);
			*(short*)((nint)pDateTime + 8L) = 0;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FormatIToERatio(short iToE_norm, sbyte* iToE_str)
	{
		// The three flags passed to wk are all that set this apart from FormatIToE and
		// FormatIToEPlain, and wk's success flag is returned as is.
		return wk(iToE_norm, iToE_str, false, true, true);
	}

	internal unsafe static void FormatIToE(int iToE_norm, sbyte* iToE_str)
	{
		// The int is cut to a short before formatting, so 70000 arrives as 4464. On failure a
		// fixed three-character text and a terminator are written, so the buffer needs at least 4
		// bytes.
		if (!wk(unchecked((short)iToE_norm), iToE_str, false, true, false))
		{
			*iToE_str = 69;
			*(sbyte*)((nint)iToE_str + 1L) = 82;
			*(sbyte*)((nint)iToE_str + 2L) = 82;
			*(sbyte*)((nint)iToE_str + 3L) = 0;
		}
	}

	internal unsafe static void FormatIToEPlain(int iToE_norm, sbyte* iToE_str)
	{
		// Same fallback as FormatIToE, but with a different last pair of flags for wk.
		if (!wk(unchecked((short)iToE_norm), iToE_str, false, false, true))
		{
			*iToE_str = 69;
			*(sbyte*)((nint)iToE_str + 1L) = 82;
			*(sbyte*)((nint)iToE_str + 2L) = 82;
			*(sbyte*)((nint)iToE_str + 3L) = 0;
		}
	}

	/// <summary>
	/// Splits one cycle of length 60000 / freq between an inspiration share and an expiration share
	/// of 100 each. A negative iToE_norm lengthens the expiration share, and a positive one
	/// lengthens the inspiration share. The result is then rounded to the nearest multiple of step,
	/// and -1 is returned when freq or step is zero.
	/// </summary>
	internal static int CalculateInspirationTime(short iToE_norm, ushort freq, ushort step)
	{
		int result;
		if (freq != 0 && step != 0)
		{
			short inspirationShare = 100;
			short expirationShare = 100;
			if (iToE_norm < 0)
			{
				expirationShare = unchecked((short)(100 - iToE_norm));
			}
			else
			{
				inspirationShare = unchecked((short)(iToE_norm + 100));
			}
			// The division by freq is done first and truncates. Example: iToE_norm -100 and freq
			// 20 give 60000 / 20 = 3000, then 3000 * 100 / (200 + 100) = 1000.
			result = unchecked(60000 / freq * inspirationShare / (expirationShare + inspirationShare));
			int remainder = unchecked(result % step);
			if (remainder != 0)
			{
				result -= remainder;
				// Rounds half up, since remainder * 10 >= step * 5 is the same test as remainder
				// >= step / 2. Example: 1000 with step 150 leaves 100, drops to 900 and, because
				// 1000 >= 750, rises to 1050; with step 300 the remainder is 100 and 1000 < 1500,
				// so the result stays 900.
				if (remainder * 10 >= step * 10 / 2)
				{
					result += step;
				}
			}
		}
		else
		{
			result = -1;
		}
		return result;
	}

	internal unsafe static ushort FormatRatio(byte value, sbyte* pPreString, sbyte* pPostString, byte strLen)
	{
		ushort result = value;
		// If either buffer is null or strLen is below 5, value is returned unchanged and no buffer
		// is touched; each branch below writes up to five bytes.
		if (pPreString != null && pPostString != null && strLen >= 5)
		{
			// (ushort)(result - 1) <= 8 selects 1 to 9; 0 wraps to 65535 and, like 10 and above,
			// goes to the else branch.
			if (unchecked((ushort)(result - 1) <= 8u))
			{
				// Rounds 100 / value to the nearest integer through a scale of 1000. Example: 3
				// gives 1000 / 3 = 333, plus 5 is 338, divided by 10 is 33. An empty prefix and a
				// fixed four-character suffix are written.
				result = unchecked((ushort)(((ushort)((ushort)1000 / result) + 5) / 10));
				*pPreString = 0;
				*pPostString = 32;
				*(sbyte*)((nint)pPostString + 1L) = 58;
				*(sbyte*)((nint)pPostString + 2L) = 32;
				*(sbyte*)((nint)pPostString + 3L) = 49;
				*(sbyte*)((nint)pPostString + 4L) = 0;
			}
			else
			{
				*pPreString = 49;
				*(sbyte*)((nint)pPreString + 1L) = 32;
				*(sbyte*)((nint)pPreString + 2L) = 58;
				*(sbyte*)((nint)pPreString + 3L) = 32;
				*(sbyte*)((nint)pPreString + 4L) = 0;
				*pPostString = 0;
			}
		}
		return result;
	}

	/// <summary>
	/// The exception object's fields sit at fixed offsets: class id at 4, code at 8, sub-code at
	/// 10, and the inner exception pointer, stored as 32 bits, at 12.
	/// </summary>
	internal unsafe static ClassID GetExceptionClassId(Exception* self)
	{
		return (ClassID)(*(int*)((nint)self + 4L));
	}

	internal unsafe static ushort GetExceptionCode(Exception* self)
	{
		return *(ushort*)((nint)self + 8L);
	}

	internal unsafe static ushort GetExceptionSubCode(Exception* self)
	{
		return *(ushort*)((nint)self + 10L);
	}

	internal unsafe static Exception* GetInnerException(Exception* self)
	{
		// The inner pointer is read as a 32-bit int and widened, so the stored value must fit in
		// 32 bits.
		return (Exception*)(*(int*)((nint)self + 12L));
	}

	internal unsafe static void DestroyException(Exception* self)
	{
	}

	/// <summary>
	/// Each ConstructException overload in this class casts its object to the common Exception
	/// layout and calls wo on it; each DestroyException overload here has an empty body.
	/// </summary>
	internal unsafe static void ConstructException(WrongConstrucktorCall* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(WrongConstrucktorCall* self)
	{
	}

	internal unsafe static void ConstructException(WrongParameterSet* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(WrongParameterSet* self)
	{
	}

	internal unsafe static void ConstructException(ParameterError* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(ParameterError* self)
	{
	}

	internal unsafe static void ConstructException(ToManyDestrucktorCalls* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(ToManyDestrucktorCalls* self)
	{
	}

	internal unsafe static void ConstructException(InvalidTagException* self)
	{
		wo((Exception*)self);
	}

	/// <summary>
	/// The invalid tag sits after the shared fields, at offset 16.
	/// </summary>
	internal unsafe static TagDefinition GetInvalidTag(InvalidTagException* self)
	{
		return (TagDefinition)(*(int*)((nint)self + 16L));
	}

	internal unsafe static void DestroyException(InvalidTagException* self)
	{
	}

	internal unsafe static void ConstructException(RepeatedSingletonInstanceException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(RepeatedSingletonInstanceException* self)
	{
	}

	internal unsafe static void ConstructException(RepeatedHardwareUseException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(RepeatedHardwareUseException* self)
	{
	}

	internal unsafe static void ConstructException(NullPointerException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(NullPointerException* self)
	{
	}

	internal unsafe static void ConstructException(TimeBaseInactiveException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(TimeBaseInactiveException* self)
	{
	}

	internal unsafe static void ConstructException(NotImplementedException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(NotImplementedException* self)
	{
	}

	internal unsafe static void ConstructException(InvalidParameterException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(InvalidParameterException* self)
	{
	}

	internal unsafe static void ConstructException(RTCConfigurationTimeoutException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(RTCConfigurationTimeoutException* self)
	{
	}

	internal unsafe static void ConstructException(CommunicationException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(CommunicationException* self)
	{
	}

	internal unsafe static void ConstructException(AccessOfUnblockedElementException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(AccessOfUnblockedElementException* self)
	{
	}

	internal unsafe static void ConstructException(AddressNotFoundException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(AddressNotFoundException* self)
	{
	}

	internal unsafe static void ConstructException(DoubleRegistryEntryException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(DoubleRegistryEntryException* self)
	{
	}

	internal unsafe static void ConstructException(ListFullException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(ListFullException* self)
	{
	}

	internal unsafe static void ConstructException(ElementNotFoundException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(ElementNotFoundException* self)
	{
	}

	internal unsafe static void ConstructException(UnknownTagException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(UnknownTagException* self)
	{
	}

	internal unsafe static void ConstructException(SDRamAllocationException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(SDRamAllocationException* self)
	{
	}

	internal unsafe static void ConstructException(FileSystemException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(FileSystemException* self)
	{
	}

	internal unsafe static void ConstructException(FileNotFoundException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(FileNotFoundException* self)
	{
	}

	internal unsafe static void ConstructException(FileCantCreateException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(FileCantCreateException* self)
	{
	}

	internal unsafe static void ConstructException(FileSystemInvalidDrive* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(FileSystemInvalidDrive* self)
	{
	}

	internal unsafe static void ConstructException(FileSystemAssertionFailed* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(FileSystemAssertionFailed* self)
	{
	}

	internal unsafe static void ConstructException(FileSystemFlashNotAvailable* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(FileSystemFlashNotAvailable* self)
	{
	}

	internal unsafe static void ConstructException(FileSystemFlashAccessError* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(FileSystemFlashAccessError* self)
	{
	}

	internal unsafe static void ConstructException(ZeroNotLogicalPosition* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(ZeroNotLogicalPosition* self)
	{
	}

	internal unsafe static void ConstructException(CLockNotAvailable* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(CLockNotAvailable* self)
	{
	}

	internal unsafe static void ConstructException(OutOfMemory* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(OutOfMemory* self)
	{
	}

	internal unsafe static void ConstructException(BufferOverflowException* self)
	{
		wo((Exception*)self);
	}

	/// <summary>
	/// Buffer overflow details follow the shared fields: the limit is at offset 16 and the position
	/// at 18, each 16 bits wide.
	/// </summary>
	internal unsafe static ushort GetBufferLimit(BufferOverflowException* self)
	{
		return *(ushort*)((nint)self + 16L);
	}

	internal unsafe static ushort GetBufferPosition(BufferOverflowException* self)
	{
		return *(ushort*)((nint)self + 18L);
	}

	internal unsafe static void DestroyException(BufferOverflowException* self)
	{
	}

	internal unsafe static void ConstructException(FileSystemNoMoreFileID* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(FileSystemNoMoreFileID* self)
	{
	}

	internal unsafe static void ConstructException(FileSystemNoMoreDirID* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(FileSystemNoMoreDirID* self)
	{
	}

	internal unsafe static void ConstructException(DoubleTabIndexException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(DoubleTabIndexException* self)
	{
	}

	internal unsafe static void ConstructException(UnknownMediumID* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(UnknownMediumID* self)
	{
	}

	internal unsafe static void ConstructException(UnknownScreenID* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(UnknownScreenID* self)
	{
	}

	internal unsafe static void ConstructException(IllegalFunctionCall* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(IllegalFunctionCall* self)
	{
	}

	internal unsafe static void ConstructException(DrawControlException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(DrawControlException* self)
	{
	}

	internal unsafe static void ConstructException(TimeOutException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(TimeOutException* self)
	{
	}

	internal unsafe static void ConstructException(HardwareFaultException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(HardwareFaultException* self)
	{
	}

	internal unsafe static void ConstructException(TypeOverflowException* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(TypeOverflowException* self)
	{
	}

	internal unsafe static void ConstructException(ModuleUnconfigured* self)
	{
		wo((Exception*)self);
	}

	internal unsafe static void DestroyException(ModuleUnconfigured* self)
	{
	}

	internal static byte IntegerSquareRoot(ushort number)
	{
		// The eight-bit variant: the square root of a 16-bit number is below 256, so the byte cast
		// loses nothing.
		return unchecked((byte)IntegerSquareRoot((uint)number, 8));
	}

	internal static ushort IntegerSquareRoot(uint number)
	{
		return IntegerSquareRoot(number, 16);
	}

	/// <summary>
	/// Finds the integer square root by a binary search over the result bits. It starts from the
	/// top bit, and on each step halves the bit and moves the guess up if guess squared does not
	/// exceed number, or down if it does. A final check drops the guess by one if it still
	/// overshoots.
	/// </summary>
	internal static ushort IntegerSquareRoot(uint number, byte numberOfBitsInResult)
	{
		// For numberOfBitsInResult 0 the shift count of -1 is masked to 31, and for 17 to 32 the
		// bit lies above the ushort range; in both cases bit becomes 0 and the function returns 0.
		ushort bit = unchecked((ushort)(1u << (int)(numberOfBitsInResult - 1)));
		ushort root = bit;
		if (bit != 0)
		{
			do
			{
				bit >>= 1;
				uint candidate = root;
				// Squares are taken in long, so a guess up to 0xFFFF cannot overflow. Trace for
				// number 10 with 8 bits: the guess falls 128, 64, 32, 16, 8, 4, 2, then rises to 3
				// because 2 * 2 <= 10, and 3 * 3 = 9 passes the final check.
				root = ((!(number < (long)candidate * (long)candidate)) ? unchecked((ushort)((uint)root + (uint)bit)) : unchecked((ushort)((uint)root - (uint)bit)));
			}
			while (bit != 0);
		}
		uint finalRoot = root;
		if (number < (long)finalRoot * (long)finalRoot)
		{
			root = unchecked((ushort)(root - 1));
		}
		return root;
	}

	/// <summary>
	/// Order matters: base 0 is tested before exponent 0, so 0 to the power 0 yields 0, while any
	/// other base with exponent 0 yields 1. A null output pointer returns false and nothing is
	/// written.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryPower(int* power, int @base, byte exponent)
	{
		if (power == null)
		{
			return false;
		}
		if (@base == 0)
		{
			*power = 0;
			return true;
		}
		if (@base == 1 || exponent == 0)
		{
			*power = 1;
			return true;
		}
		long factor = @base;
		long product = factor;
		byte count = 0;
		int multiplications = exponent - 1;
		while (count < multiplications)
		{
			product = factor * product;
			// Adding 2^31 maps the int range onto 0..uint.MaxValue, so one unsigned test catches
			// both overflow directions. Example: 2^31 becomes 2^32 and fails, but (-2)^31 becomes
			// 0 and passes as int.MinValue. On failure *power is left untouched.
			if ((ulong)(product + 0x80000000u) > uint.MaxValue)
			{
				return false;
			}
			count = (byte)(count + 1);
		}
		*power = (int)product;
		return true;
	}

	/// <summary>
	/// int.MinValue has no positive int counterpart, so it is returned unchanged instead of
	/// overflowing.
	/// </summary>
	internal static int AbsoluteValue(int value)
	{
		if (value != int.MinValue && value < 0)
		{
			value = -value;
		}
		return value;
	}

	/// <summary>
	/// Zero gives 0 digits, not 1. Because division truncates toward zero, negatives count their
	/// digits without the sign: -123 gives 3.
	/// </summary>
	internal static byte CountDigits(long value)
	{
		byte count = 0;
		if (value != 0)
		{
			do
			{
				count = (byte)(count + 1);
				value /= 10;
			}
			while (value != 0);
		}
		return count;
	}

	/// <summary>
	/// Allocates the raw 16160-byte block, then runs adt on it. The finally frees the block only if
	/// adt throws, since constructed is still false at that point; a failed allocation returns
	/// null.
	/// </summary>
	internal unsafe static ParameterDefinitions* CreateParameterDefinitions()
	{
		ParameterDefinitions* ptr = (ParameterDefinitions*)@new(16160u);
		bool constructed = false;
		try
		{
			if (ptr != null)
			{
				ParameterDefinitions* result = adt(ptr);
				constructed = true;
				return result;
			}
			constructed = true;
			return null;
		}
		finally
		{
			if (!constructed)
			{
				delete(ptr);
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ValidateValue(ParameterElementBoolean* self)
	{
		return true;
	}

	/// <summary>
	/// Offset 20 is the current value and offset 12 the changed flag; the flag is raised only when
	/// the value really changes from nonzero to 0.
	/// </summary>
	internal unsafe static void ClearValue(ParameterElementBoolean* self)
	{
		if (*(int*)((nint)self + 20L) != 0)
		{
			*(sbyte*)((nint)self + 12L) = 1;
			*(int*)((nint)self + 20L) = 0;
		}
	}

	/// <summary>
	/// Raises the changed flag only when the value goes from 0 to 1; a value that is already
	/// nonzero is left as it is.
	/// </summary>
	internal unsafe static void SetValue(ParameterElementBoolean* self)
	{
		if (*(int*)((nint)self + 20L) == 0)
		{
			*(sbyte*)((nint)self + 12L) = 1;
			*(int*)((nint)self + 20L) = 1;
		}
	}

	/// <summary>
	/// The byte, ushort and uint subset pointers live at offsets 32, 36 and 40, and the shared
	/// length at 28. The outputs are left untouched when this width's pointer is unset or either
	/// output pointer is null. Pointers are copied as 32-bit ints.
	/// </summary>
	internal unsafe static void GetSupportedSubSet(ParameterElementEnums* self, byte** pSupportedSubSet, uint* pLength)
	{
		if (*(int*)((nint)self + 32L) != 0 && pSupportedSubSet != null && pLength != null)
		{
			*(int*)pLength = *(int*)((nint)self + 28L);
			*(int*)pSupportedSubSet = *(int*)((nint)self + 32L);
		}
	}

	internal unsafe static void GetSupportedSubSet(ParameterElementEnums* self, ushort** pSupportedSubSet, uint* pLength)
	{
		if (*(int*)((nint)self + 36L) != 0 && pSupportedSubSet != null && pLength != null)
		{
			*(int*)pLength = *(int*)((nint)self + 28L);
			*(int*)pSupportedSubSet = *(int*)((nint)self + 36L);
		}
	}

	internal unsafe static void GetSupportedSubSet(ParameterElementEnums* self, uint** pSupportedSubSet, uint* pLength)
	{
		if (*(int*)((nint)self + 40L) != 0 && pSupportedSubSet != null && pLength != null)
		{
			*(int*)pLength = *(int*)((nint)self + 28L);
			*(int*)pSupportedSubSet = *(int*)((nint)self + 40L);
		}
	}

	/// <summary>
	/// Keeps only the slot for this width and clears the other two, so only the GetSupportedSubSet
	/// overload of the width last set returns data. A null subset stores a length of 0 whatever
	/// length was passed.
	/// </summary>
	internal unsafe static void SetSupportedSubSet(ParameterElementEnums* self, byte* pSupportedSubSet, uint length)
	{
		*(int*)((nint)self + 32L) = (int)pSupportedSubSet;
		*(int*)((nint)self + 36L) = 0;
		*(int*)((nint)self + 40L) = 0;
		int address = (int)(uint)(nint)pSupportedSubSet;
		int count = ((address != 0) ? ((int)length) : 0);
		uint storedLength = (uint)count;
		*(int*)((nint)self + 28L) = (int)storedLength;
	}

	internal unsafe static void SetSupportedSubSet(ParameterElementEnums* self, ushort* pSupportedSubSet, uint length)
	{
		*(int*)((nint)self + 32L) = 0;
		*(int*)((nint)self + 36L) = (int)pSupportedSubSet;
		*(int*)((nint)self + 40L) = 0;
		int address = (int)(uint)(nint)pSupportedSubSet;
		int count = ((address != 0) ? ((int)length) : 0);
		uint storedLength = (uint)count;
		*(int*)((nint)self + 28L) = (int)storedLength;
	}

	internal unsafe static void SetSupportedSubSet(ParameterElementEnums* self, uint* pSupportedSubSet, uint length)
	{
		*(int*)((nint)self + 32L) = 0;
		*(int*)((nint)self + 36L) = 0;
		*(int*)((nint)self + 40L) = (int)pSupportedSubSet;
		int address = (int)(uint)(nint)pSupportedSubSet;
		int count = ((address != 0) ? ((int)length) : 0);
		uint storedLength = (uint)count;
		*(int*)((nint)self + 28L) = (int)storedLength;
	}

	internal unsafe static void GetLimits(ParameterElementEnums* self, [MarshalAs(UnmanagedType.U1)] bool getCopyValue, int* pActualMin, int* pActualMax, int* pAbsoluteMin, int* pAbsoluteMax, int* pStepSize)
	{
		aev((ParameterElementGeneral*)self, getCopyValue, pActualMin, pActualMax, pAbsoluteMin, pAbsoluteMax, pStepSize);
	}

	/// <summary>
	/// In the general element layout, offset 16 is the committed value, 20 the current value and 24
	/// the stored value; offset 12 is the changed flag and 13 the pending flag. Committing clears
	/// only the changed flag.
	/// </summary>
	internal unsafe static void CommitValue(ParameterElementGeneral* self)
	{
		*(int*)((nint)self + 16L) = *(int*)((nint)self + 20L);
		*(sbyte*)((nint)self + 12L) = 0;
	}

	/// <summary>
	/// Drops the edit by copying the committed value back over the current one, and clears both
	/// flags.
	/// </summary>
	internal unsafe static void RevertValue(ParameterElementGeneral* self)
	{
		*(int*)((nint)self + 20L) = *(int*)((nint)self + 16L);
		*(sbyte*)((nint)self + 12L) = 0;
		*(sbyte*)((nint)self + 13L) = 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsStoredValueDifferent(ParameterElementGeneral* self)
	{
		int result;
		// Compares the stored value with the current one, not with the committed one.
		if (*(int*)((nint)self + 24L) == *(int*)((nint)self + 20L))
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsChanged(ParameterElementGeneral* self)
	{
		return *(byte*)((nint)self + 12L) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPending(ParameterElementGeneral* self)
	{
		return *(byte*)((nint)self + 13L) != 0;
	}

	/// <summary>
	/// Copies the stored value into both the current and the committed value; only the changed flag
	/// is cleared, and the pending flag keeps its state.
	/// </summary>
	internal unsafe static void RestoreStoredValue(ParameterElementGeneral* self)
	{
		int storedValue = (*(int*)((nint)self + 20L) = *(int*)((nint)self + 24L));
		*(int*)((nint)self + 16L) = storedValue;
		*(sbyte*)((nint)self + 12L) = 0;
	}

	/// <summary>
	/// Copies the current value into the stored one and clears both flags.
	/// </summary>
	internal unsafe static void StoreValue(ParameterElementGeneral* self)
	{
		*(int*)((nint)self + 24L) = *(int*)((nint)self + 20L);
		*(sbyte*)((nint)self + 12L) = 0;
		*(sbyte*)((nint)self + 13L) = 0;
	}

	/// <summary>
	/// Number elements add limit pairs: the committed, current and stored minimum at 28, 32 and 36,
	/// and the committed, current and stored maximum at 40, 44 and 48. The limits are moved before
	/// the base call moves the value itself.
	/// </summary>
	internal unsafe static void CommitValue(ParameterElementNumbers* self)
	{
		*(int*)((nint)self + 40L) = *(int*)((nint)self + 44L);
		*(int*)((nint)self + 28L) = *(int*)((nint)self + 32L);
		CommitValue((ParameterElementGeneral*)self);
	}

	internal unsafe static void RevertValue(ParameterElementNumbers* self)
	{
		*(int*)((nint)self + 44L) = *(int*)((nint)self + 40L);
		*(int*)((nint)self + 32L) = *(int*)((nint)self + 28L);
		RevertValue((ParameterElementGeneral*)self);
	}

	/// <summary>
	/// Each chained assignment fills the current limit from the stored one first, and that same
	/// value is then written into the committed limit.
	/// </summary>
	internal unsafe static void RestoreStoredValue(ParameterElementNumbers* self)
	{
		int storedMax = (*(int*)((nint)self + 44L) = *(int*)((nint)self + 48L));
		int storedMin = (*(int*)((nint)self + 32L) = *(int*)((nint)self + 36L));
		*(int*)((nint)self + 40L) = storedMax;
		*(int*)((nint)self + 28L) = storedMin;
		RestoreStoredValue((ParameterElementGeneral*)self);
	}

	internal unsafe static void StoreValue(ParameterElementNumbers* self)
	{
		*(int*)((nint)self + 36L) = *(int*)((nint)self + 32L);
		*(int*)((nint)self + 48L) = *(int*)((nint)self + 44L);
		StoreValue((ParameterElementGeneral*)self);
	}

	/// <summary>
	/// First clamps the current minimum up to the absolute minimum at 52 and the current maximum
	/// down to the absolute maximum at 56. The value must then be a multiple of the step at 60 and
	/// lie within the current limits, or the current value reverts to the committed one and false
	/// is returned. Example: step 5, limits 10 to 50, and value 23 reverts. A step of 0 makes %
	/// throw DivideByZeroException.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ValidateValue(ParameterElementNumbers* self)
	{
		int absoluteMin = *(int*)((nint)self + 52L);
		if (*(int*)((nint)self + 32L) < absoluteMin)
		{
			*(int*)((nint)self + 32L) = absoluteMin;
		}
		int absoluteMax = *(int*)((nint)self + 56L);
		if (*(int*)((nint)self + 44L) > absoluteMax)
		{
			*(int*)((nint)self + 44L) = absoluteMax;
		}
		int value = *(int*)((nint)self + 20L);
		if (value % *(int*)((nint)self + 60L) == 0 && value >= *(int*)((nint)self + 32L) && value <= *(int*)((nint)self + 44L))
		{
			return true;
		}
		*(int*)((nint)self + 20L) = *(int*)((nint)self + 16L);
		return false;
	}

	internal unsafe static void DecrementValue(ParameterElementNumbers* self)
	{
		int value = *(int*)((nint)self + 20L);
		int newValue = value - *(int*)((nint)self + 60L);
		// The newValue < value test rejects a step of 0 or less and any subtraction that wraps
		// around; limits are checked by ValidateValue, not here.
		if (newValue < value)
		{
			*(int*)((nint)self + 20L) = newValue;
			*(sbyte*)((nint)self + 12L) = 1;
		}
	}

	internal unsafe static void IncrementValue(ParameterElementNumbers* self)
	{
		int value = *(int*)((nint)self + 20L);
		int newValue = *(int*)((nint)self + 60L) + value;
		// The newValue > value test rejects a step of 0 or less and any addition that wraps past
		// int.MaxValue.
		if (newValue > value)
		{
			*(int*)((nint)self + 20L) = newValue;
			*(sbyte*)((nint)self + 12L) = 1;
		}
	}

	internal unsafe static void GetLimits(ParameterElementNumbers* self, [MarshalAs(UnmanagedType.U1)] bool getCopyValue, int* pActualMin, int* pActualMax, int* pAbsoluteMin, int* pAbsoluteMax, int* pStepSize)
	{
		// getCopyValue true returns the current limits at 32 and 44; false returns the stored ones
		// at 36 and 48. The absolute limits and the step are returned either way, and each null
		// output is skipped.
		if (getCopyValue)
		{
			if (pActualMin != null)
			{
				*pActualMin = *(int*)((nint)self + 32L);
			}
			if (pActualMax != null)
			{
				*pActualMax = *(int*)((nint)self + 44L);
			}
		}
		else
		{
			if (pActualMin != null)
			{
				*pActualMin = *(int*)((nint)self + 36L);
			}
			if (pActualMax != null)
			{
				*pActualMax = *(int*)((nint)self + 48L);
			}
		}
		if (pAbsoluteMin != null)
		{
			*pAbsoluteMin = *(int*)((nint)self + 52L);
		}
		if (pAbsoluteMax != null)
		{
			*pAbsoluteMax = *(int*)((nint)self + 56L);
		}
		if (pStepSize != null)
		{
			*pStepSize = *(int*)((nint)self + 60L);
		}
	}

	internal unsafe static void GetSupportedSubSet(ParameterElementNumbers* self, byte** subSet, uint* pLength)
	{
		aev((ParameterElementGeneral*)self, subSet, pLength);
	}

	internal unsafe static void GetSupportedSubSet(ParameterElementNumbers* self, ushort** subSet, uint* pLength)
	{
		aev((ParameterElementGeneral*)self, subSet, pLength);
	}

	internal unsafe static void GetSupportedSubSet(ParameterElementNumbers* self, uint** subSet, uint* pLength)
	{
		aev((ParameterElementGeneral*)self, subSet, pLength);
	}

	/// <summary>
	/// Resets the iteration index at offset 36 before afm runs; GetNextParameter only increments
	/// that index, so a walk must start here.
	/// </summary>
	internal unsafe static TagDefinition GetFirstParameter(ParameterManager* self, ValuesSetName paraSet, int* pAktualValue, ParameterUser user)
	{
		*(int*)((nint)self + 36L) = 0;
		return afm(self, paraSet, pAktualValue, user);
	}

	internal unsafe static TagDefinition GetNextParameter(ParameterManager* self, ValuesSetName paraSet, int* pAktualValue, ParameterUser user)
	{
		*(int*)((nint)self + 36L) = *(int*)((nint)self + 36L) + 1;
		return afm(self, paraSet, pAktualValue, user);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetParameterCopyLimits(ParameterManager* self, TagDefinition paraTag, ValuesSetName setName, ParameterUser user, int* pActualMin, int* pActualMax, int* pAbsoluteMin, int* pAbsoluteMax, int* pStepSize)
	{
		// Identical to GetParameterLimits apart from the final flag passed to agi, which is true
		// here.
		return agi(self, paraTag, setName, user, pActualMin, pActualMax, pAbsoluteMin, pAbsoluteMax, pStepSize, true);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetParameterLimits(ParameterManager* self, TagDefinition paraTag, ValuesSetName paraSet, ParameterUser user, int* pActualMin, int* pActualMax, int* pAbsoluteMin, int* pAbsoluteMax, int* pStepSize)
	{
		return agi(self, paraTag, paraSet, user, pActualMin, pActualMax, pAbsoluteMin, pAbsoluteMax, pStepSize, false);
	}

	/// <summary>
	/// Treats tagList as up to 10 four-byte entries ended by a 0 entry. It returns true when the
	/// tag is already present or was just added, and false for a null or full list. Example: adding
	/// 9 to [5, 7, 0] writes 9 at index 2 and a new 0 at index 3; adding 7 changes nothing and
	/// returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AddTagToList(ParameterManager* self, TagDefinition tag, TagDefinition* tagList)
	{
		if (tagList == null)
		{
			return false;
		}
		for (uint index = 0u; index < 10; index++)
		{
			TagDefinition* entry = (TagDefinition*)((nint)tagList + (int)(index * 4));
			int entryTag = *(int*)entry;
			if (entryTag == (int)tag)
			{
				return true;
			}
			if (entryTag == 0)
			{
				*(int*)entry = (int)tag;
				// The terminator is written only when a slot follows, so filling the tenth entry
				// never writes past the 10-entry list.
				if (index < 9)
				{
					*(int*)((nint)entry + 4) = 0;
				}
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SelectParameterSet(ParameterManager* self, ParameterUser callingUser, ValuesSetName paraSet)
	{
		bool result;
		// A negative index from afw means the set cannot be selected, and neither the owner nor
		// the selection changes.
		sbyte setIndex = afw(self, paraSet);
		if (setIndex < 0)
		{
			result = false;
		}
		else
		{
			int owner = *(int*)((nint)self + 32L);
			// Offset 32 holds the owning user, with 0 for none. The caller may select when it
			// already owns the manager or no one does, and CommunicationUser may take over from
			// any owner. On success the caller becomes the owner.
			if (owner != (int)callingUser && callingUser != ParameterUser.CommunicationUser && owner != 0)
			{
				result = false;
			}
			else
			{
				*(int*)((nint)self + 32L) = (int)callingUser;
				ago(self, setIndex);
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Applies the same ownership rule but passes the index straight to ago, without the afw
	/// lookup.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SelectParameterSet(ParameterManager* self, ParameterUser callingUser, sbyte paraSetIndex)
	{
		int owner = *(int*)((nint)self + 32L);
		if (owner != (int)callingUser && callingUser != ParameterUser.CommunicationUser && owner != 0)
		{
			return false;
		}
		*(int*)((nint)self + 32L) = (int)callingUser;
		ago(self, paraSetIndex);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsParameterOwner(ParameterManager* self, ParameterUser callingUser)
	{
		return (byte)((*(int*)((nint)self + 32L) == (int)callingUser) ? 1 : 0) != 0;
	}

	internal unsafe static void MarkForSaving(ParameterManager* self)
	{
		*(sbyte*)((nint)self + 40L) = 1;
	}

	/// <summary>
	/// Runs ahd on the object first, then frees the memory only when bit 0 of flags is set, and
	/// returns self in both cases.
	/// </summary>
	internal unsafe static void* DeleteParameterDefinitions(ParameterDefinitions* self, uint flags)
	{
		ahd(self);
		if ((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}

	/// <summary>
	/// Uses the same allocate-then-construct steps as CreateParameterDefinitions with a 92-byte
	/// block and agz; the block is freed only if agz throws.
	/// </summary>
	internal unsafe static ParameterProjekt* CreateParameterProjekt()
	{
		ParameterProjekt* ptr = (ParameterProjekt*)@new(92u);
		bool constructed = false;
		try
		{
			if (ptr != null)
			{
				ParameterProjekt* result = agz(ptr);
				constructed = true;
				return result;
			}
			constructed = true;
			return null;
		}
		finally
		{
			if (!constructed)
			{
				delete(ptr);
			}
		}
	}

	internal unsafe static void SetDeviceInterface(ParameterProjekt* self, DeviceInterface* pDeviceInterface)
	{
		*(int*)((nint)self + 80L) = (int)pDeviceInterface;
	}

	internal unsafe static byte GetParameterSetCount(ParameterProjekt* self)
	{
		return 6;
	}

	internal unsafe static void NotifyParameterChange(ParameterProjekt* self, TagDefinition paraTag, ValuesSetName setName, int newValue, ParameterUser user)
	{
		// A nonzero byte at offset 45 suppresses every notification. The event collector pointer
		// is read as 32 bits from offset 88.
		if (*(sbyte*)((nint)self + 45L) != 0)
		{
			return;
		}
		// Maps the user to an event code: CommunicationUser gives 1, DeviceInterfaceUser 2,
		// InternalUser no event at all, and any other user 0.
		switch (user)
		{
		default:
			AddParameterEvent((EventCollector*)(*(int*)((nint)self + 88L)), (uint)paraTag, (uint)newValue, 0u, (uint)setName);
			break;
		case ParameterUser.CommunicationUser:
			AddParameterEvent((EventCollector*)(*(int*)((nint)self + 88L)), (uint)paraTag, (uint)newValue, 1u, (uint)setName);
			break;
		case ParameterUser.DeviceInterfaceUser:
			AddParameterEvent((EventCollector*)(*(int*)((nint)self + 88L)), (uint)paraTag, (uint)newValue, 2u, (uint)setName);
			break;
		case ParameterUser.InternalUser:
			break;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsExtendedTherapyMode(ParameterProjekt* self, int therapyMode)
	{
		int result;
		switch (therapyMode)
		{
		default:
			result = 0;
			break;
		case 6:
		case 7:
		case 8:
			result = 1;
			break;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Keeps both the original load failure and the exception raised while cleaning up after it, so
	/// neither is lost.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Reads the 16-byte GUID layout in native byte order: a 32-bit field at 0, two 16-bit fields
	/// at 4 and 6, then eight single bytes.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Guid ToGuid(_GUID* guid)
	{
		Guid result = new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4L), *(ushort*)((nint)guid + 6L), *(byte*)((nint)guid + 8L), *(byte*)((nint)guid + 9L), *(byte*)((nint)guid + 10L), *(byte*)((nint)guid + 11L), *(byte*)((nint)guid + 12L), *(byte*)((nint)guid + 13L), *(byte*)((nint)guid + 14L), *(byte*)((nint)guid + 15L));
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		int result;
		// Returns true only when __scrt_native_dllmain_reason is greater than 1.
		if (__scrt_native_dllmain_reason > 1u)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// Ignores the cookie, keeps a boxed constant reachable up to this point, and returns 0.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	[SecuritySafeCritical]
	internal static bool IsInitializationRequired()
	{
		// ProcessExitCallback clears tp and tw and can reset the native startup state, so after it
		// has run this check can report true again.
		return (byte)(((ajd() && !tp) || (aje() && !tw && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_uninitialized)) ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitialized()
	{
		return tn;
	}

	/// <summary>
	/// Clearing this makes any later OnDomainUnload return at once.
	/// </summary>
	internal static void ResetInitializeCompleted()
	{
		InitializeCompleted = 0;
	}

	internal static void ResetUninitializeStarted()
	{
		UninitializeStarted = 0;
	}

	internal static void ResetInitializationFlag()
	{
		InitializationFlag = false;
	}

	internal static void ResetFourthPhaseProgress()
	{
		FourthPhaseProgress = Progress.NotStarted;
	}

	internal static void ResetThirdPhaseProgress()
	{
		ThirdPhaseProgress = Progress.NotStarted;
	}

	internal static void ResetFirstPhaseProgress()
	{
		FirstPhaseProgress = Progress.NotStarted;
	}

	internal static void ResetSecondPhaseProgress()
	{
		SecondPhaseProgress = Progress.NotStarted;
	}

	[SecuritySafeCritical]
	internal unsafe static void InitializeDefaultDomain(LanguageSupport* self)
	{
		// Stores this step's failure text in the handle before ajh runs, so GetHandleTarget on
		// self then yields that text if the failure happens here.
		SetHandleTarget((dk*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		ajh();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadEvents(LanguageSupport* self)
	{
		SetHandleTarget((dk*)self, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(OnDomainUnload);
	}

	[SecurityCritical]
	internal static void RunAppExitCallbacks()
	{
		// Runs the managed _app_exit_callback; both unload paths in this class call it before the
		// final reference check.
		_app_exit_callback();
	}

	[SecurityCritical]
	internal unsafe static int ProcessExitCallback(void* cookie)
	{
		// _cexit runs and the native startup state returns to uninitialized only when tt was set,
		// and tt is then cleared so a repeat call skips that block.
		_exit_callback();
		tp = false;
		if (tt)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_uninitialized;
			tt = false;
		}
		tw = false;
		return 0;
	}

	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnDomainUnload(object sender, System.EventArgs e)
	{
		// Returns at once when initialization never completed, or when another call already
		// swapped UninitializeStarted to 1; this makes the body run at most once until that flag
		// is reset.
		if (InitializeCompleted == 0 || Interlocked.Exchange(ref UninitializeStarted, 1) != 0)
		{
			return;
		}
		// Exit callbacks run on every pass that gets past the check, but only the call that takes
		// tq to zero goes on to run ajy.
		int lastReference = ((Interlocked.Decrement(ref tq) == 0) ? 1 : 0);
		RunAppExitCallbacks();
		if ((byte)lastReference != 0)
		{
			ajy();
		}
	}

	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void CleanupAfterLoadFailure(LanguageSupport* self, System.Exception innerException)
	{
		// Undoes the reference taken by InitializeLanguageSupport by the same steps as
		// OnDomainUnload. Any exception raised during cleanup is rethrown together with the
		// original failure.
		try
		{
			bool lastReference = Interlocked.Decrement(ref tq) == 0;
			RunAppExitCallbacks();
			if (lastReference)
			{
				ajy();
			}
		}
		catch (System.Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
	}

	/// <summary>
	/// Allocates a GCHandle with a null target, whose 32-bit value lives in the first word of self;
	/// DestroyLanguageSupport frees it.
	/// </summary>
	[SecurityCritical]
	internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* self)
	{
		AllocateHandle((dk*)self);
		return self;
	}

	[SecurityCritical]
	internal unsafe static void DestroyLanguageSupport(LanguageSupport* self)
	{
		FreeHandle((dk*)self);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void InitializeLanguageSupport(LanguageSupport* self)
	{
		bool referenceAdded = false;
		// The empty try with the work placed in its finally, inside a constrained region, keeps
		// the increment and the referenceAdded assignment from being split apart, so the catch
		// knows exactly whether a reference must be dropped.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleTarget((dk*)self, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref tq);
				referenceAdded = true;
			}
			ajv(self);
		}
		catch (System.Exception innerException)
		{
			if (referenceAdded)
			{
				CleanupAfterLoadFailure(self, innerException);
			}
			// Reports whatever failure text the handle holds at this point; later steps such as
			// InitializeDefaultDomain may have replaced the generic text set above.
			ThrowModuleLoadException(GetHandleTarget((dk*)self), innerException);
		}
	}

	/// <summary>
	/// Rebuilds the GCHandle from the first 32-bit word; the target must be a string or null, or
	/// the cast throws.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetHandleTarget(dk* self)
	{
		IntPtr ptr = new IntPtr(*(int*)self);
		GCHandle gCHandle = (GCHandle)ptr;
		return (string)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static dk* SetHandleTarget(dk* handle, string value)
	{
		IntPtr ptr = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)ptr;
		gCHandle.Target = value;
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeHandle(dk* self)
	{
		// The word is zeroed after freeing, so the handle value just released is no longer kept in
		// self.
		IntPtr ptr = new IntPtr(*(int*)self);
		GCHandle gCHandle = (GCHandle)ptr;
		gCHandle.Free();
		*(int*)self = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static dk* AllocateHandle(dk* handle)
	{
		// The handle is stored as a 32-bit int, so its value must fit in 32 bits.
		IntPtr intPtr = (nint)GCHandle.Alloc(null);
		*(int*)handle = (int)intPtr.ToPointer();
		return handle;
	}

	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
	{
		// Converts count to uint for the other overload; a negative count becomes a very large
		// element count.
		__ehvec_dtor(ptr, size, (uint)count, destructor);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ValueType GetLockHandle()
	{
		// Returns the stored handle boxed as a GCHandle, or null when no handle is stored.
		if (LockHandle != null)
		{
			IntPtr intptr = new IntPtr(LockHandle);
			return (ValueType)GCHandle.FromIntPtr(intptr);
		}
		return null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void SetLockObject(object value)
	{
		// Clears the raw handle before akl stores the new object, so a failure inside akl leaves
		// no stale handle behind.
		LockHandle = null;
		akl(value);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockAvailable()
	{
		int available;
		if (akm() == null)
		{
			available = 0;
		}
		else
		{
			available = 1;
		}
		return (byte)available != 0;
	}

	/// <summary>
	/// When no lock object exists, a fresh one is created and the count restarts. Example: the
	/// first call creates it and leaves the count at 1; a second call raises it to 2.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockReference()
	{
		if (!IsLockAvailable())
		{
			SetLockObject(new object());
			LockReferenceCount = 0;
		}
		LockReferenceCount++;
	}

	/// <summary>
	/// Each call must pair with an earlier AddLockReference, because akn runs only on the step that
	/// reaches exactly zero.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void RemoveLockReference()
	{
		LockReferenceCount--;
		if (LockReferenceCount == 0)
		{
			akn();
		}
	}

	/// <summary>
	/// Blocks until the lock object from akm is acquired; the matching ExitLock must run on the
	/// same thread, or Monitor.Exit throws.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterLock()
	{
		Monitor.Enter(akm());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		Monitor.Exit(akm());
	}

	/// <summary>
	/// Returns false without waiting only when no lock object exists; otherwise it blocks until the
	/// lock is taken and returns true.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		if (IsLockAvailable())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (IsLockAvailable())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Takes a reference, creating the lock object on first use, and then reports whether a lock
	/// object is available.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		AddLockReference();
		return IsLockAvailable();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLock()
	{
		RemoveLockReference();
	}

	/// <summary>
	/// Appends func to the exit list, which holds four-byte entries between the encoded begin and
	/// end pointers, while holding the monitor lock. It returns 0 when func was stored, and -1 for
	/// a null func, an unavailable lock or a failed allocation.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		bool locked = true;
		if (func == null)
		{
			return -1;
		}
		delegate*<void> registered = null;
		if (TryEnterLock() == locked)
		{
			try
			{
				try
				{
					delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
					delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
					int usedBytes = (int)((nint)end - (nint)begin);
					// Grows the list only when it is full, that is when the used entries,
					// usedBytes >> 2, reach the capacity; with one free slot left, size - 1 equals
					// used and nothing is reallocated.
					if (unchecked(*__pexit_list_size - 1u) < (uint)(usedBytes >> 2))
					{
						try
						{
							uint currentBytes = *__pexit_list_size * 4;
							// Grows by the current size but by at most 2048 bytes, which is 512
							// entries. Example: 32 entries grow from 128 to 256 bytes and a
							// capacity of 64; 1024 entries grow by 2048 bytes to a capacity of
							// 1536.
							uint growBytes = ((2048 < currentBytes) ? 2048u : currentBytes);
							IntPtr newSize = new IntPtr((int)(currentBytes + growBytes));
							IntPtr oldBlock = new IntPtr((void*)begin);
							IntPtr newBlock = Marshal.ReAllocHGlobal(oldBlock, newSize);
							end = (delegate*<void>*)((nint)newBlock.ToPointer() + usedBytes);
							begin = (delegate*<void>*)newBlock.ToPointer();
							uint oldCount = *__pexit_list_size;
							uint growCount = ((512 >= oldCount) ? oldCount : 512u);
							*__pexit_list_size = oldCount + growCount;
						}
						catch (System.OutOfMemoryException)
						{
							// If the large growth runs out of memory, a second attempt adds only
							// 16 bytes, or 4 entries. If that also fails, the outer catch leaves
							// registered null and the list bounds unchanged.
							IntPtr newSize = new IntPtr((int)(*__pexit_list_size * 4 + 16));
							IntPtr oldBlock = new IntPtr((void*)begin);
							IntPtr newBlock = Marshal.ReAllocHGlobal(oldBlock, newSize);
							end = (delegate*<void>*)((nint)newBlock.ToPointer() - (nint)begin + (nint)end);
							begin = (delegate*<void>*)newBlock.ToPointer();
							*__pexit_list_size = *__pexit_list_size + 4;
						}
					}
					*(int*)end = (int)(void*)func;
					end = (delegate*<void>*)((nint)end + 4);
					registered = func;
					*__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
					*__ponexitend_e = (delegate*<void>*)EncodePointer(end);
				}
				catch (System.OutOfMemoryException)
				{
				}
			}
			finally
			{
				TryExitLock();
			}
		}
		if (registered == null)
		{
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Builds the same empty 128-byte, 32-entry encoded list as _initatexit_app_domain, but returns
	/// 0 instead of 1 when the lock could not be initialized.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		bool locked = true;
		int result = 0;
		if (InitializeLock() == locked)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			ug = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			uk = ug;
			uh = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Starts the list empty, with begin equal to end and room for 32 entries. It returns 1 even
	/// when InitializeLock fails, and in that case it allocates nothing.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		bool locked = true;
		if (InitializeLock() == locked)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer value as a metadata method token, resolves it in the module of
	/// ThisModule, and returns that method's native entry point.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
		IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
