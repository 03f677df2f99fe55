using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// The members Module1 uses and nothing else declares. Like the routines
/// they serve, those that lay out native records read and write pointers as 4-byte words.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// The reason of the DllMain call under way, uint.MaxValue when there is none.
    /// </summary>
    internal static uint __native_dllmain_reason = uint.MaxValue;

    /// <summary>
    /// The reason of the vcclrit call under way, uint.MaxValue when there is none.
    /// </summary>
    internal static uint __native_vcclrit_reason = uint.MaxValue;

    /// <summary>
    /// 0 until the native start-up has begun.
    /// </summary>
    internal static int __native_startup_state;

    /// <summary>
    /// The per-process part of the module is initialized.
    /// </summary>
    internal static bool InitializedPerProcess;

    /// <summary>
    /// The native part of the module is initialized.
    /// </summary>
    internal static bool InitializedNative;

    /// <summary>
    /// The module is initialized for this domain.
    /// </summary>
    internal static bool InitializedForDomain;

    /// <summary>
    /// The C runtime was started for this module, so OnUnmanagedExit owes it a _cexit.
    /// </summary>
    internal static bool CrtStarted;

    /// <summary>
    /// How many application domains have taken the module; the last to leave runs RunProcessExit.
    /// </summary>
    internal static int DomainCount;

    /// <summary>
    /// Heads the facet list: each node is a next pointer and a facet pointer.
    /// </summary>
    internal static unsafe std._Fac_node* FacetList;

    /// <summary>
    /// The module's exit list: its encoded begin and end, and its capacity in entries.
    /// </summary>
    internal static unsafe delegate*<void>* __onexitbegin_m;
    internal static unsafe delegate*<void>* __onexitend_m;
    internal static int __exit_list_size_m;

    /// <summary>
    /// The module has per-process initializers to run. This managed half holds no initializer table.
    /// </summary>
    internal static bool HasPerProcessInitializers()
    {
        return false;
    }

    /// <summary>
    /// The module has native initializers to run. This managed half holds no initializer table.
    /// </summary>
    internal static bool HasNativeInitializers()
    {
        return false;
    }

    /// <summary>
    /// Initializes the default domain: its initializer table is empty here.
    /// </summary>
    internal static void RunDefaultDomainInitializers()
    {
    }

    /// <summary>
    /// Initializes the module for this domain: the default domain's part first, while its start-up
    /// is pending, then the unload registration; the module counts as initialized once both are
    /// done.
    /// </summary>
    internal static unsafe void InitializeForDomain(CrtImplementationDetails.LanguageSupport* support)
    {
        if (IsStartupPending())
        {
            InitializeDefaultDomain(support);
        }
        RegisterForUnload(support);
        InitializedForDomain = true;
    }

    /// <summary>
    /// Runs when the last domain has left: the module's process-wide exit.
    /// </summary>
    internal static unsafe void RunProcessExit()
    {
        OnUnmanagedExit(null);
    }

    /// <summary>
    /// Runs the domain's exit list, newest entry first, and frees it; the list has a size only
    /// once _initatexit_app_domain has set it up.
    /// </summary>
    internal static void _app_exit_callback()
    {
        if (__exit_list_size_app_domain != 0)
        {
            RunAppDomainExitList();
            __exit_list_size_app_domain = 0;
        }
    }

    /// <summary>
    /// Runs the module's exit list, newest entry first, and frees it; the list has a capacity only
    /// once _initatexit_m has set it up.
    /// </summary>
    internal static void _exit_callback()
    {
        if (__exit_list_size_m != 0)
        {
            RunModuleExitList();
            __exit_list_size_m = 0;
        }
    }

    // The exit lists' fields are reached only from these two, kept apart so that nothing else is
    // compiled against them (Mono can't load a field of function-pointer type).
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static unsafe void RunAppDomainExitList()
    {
        RunExitList(__onexitbegin_app_domain, __onexitend_app_domain);
        __onexitbegin_app_domain = null;
        __onexitend_app_domain = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static unsafe void RunModuleExitList()
    {
        RunExitList(__onexitbegin_m, __onexitend_m);
        __onexitbegin_m = null;
        __onexitend_m = null;
    }

    /// <summary>
    /// Adds pf to the domain's exit list, doubling the list when it is full. Returns 0, or -1 when
    /// the list was never set up.
    /// </summary>
    internal static unsafe int _atexit_m_appdomain(delegate*<void> pf)
    {
        if (__onexitbegin_app_domain == null)
        {
            return -1;
        }
        var begin = (delegate*<void>*)_decode_pointer(__onexitbegin_app_domain);
        var end = (delegate*<void>*)_decode_pointer(__onexitend_app_domain);
        var count = (uint)(end - begin);
        if (count == __exit_list_size_app_domain)
        {
            __exit_list_size_app_domain *= 2;
            begin = (delegate*<void>*)Marshal.ReAllocHGlobal((IntPtr)begin, (IntPtr)(__exit_list_size_app_domain * sizeof(delegate*<void>))).ToPointer();
            end = begin + count;
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(begin);
        }
        *end = pf;
        __onexitend_app_domain = (delegate*<void>*)_encode_pointer(end + 1);
        return 0;
    }

    /// <summary>
    /// Calls the entries of an encoded exit list from its end back to its begin, then frees it.
    /// </summary>
    private static unsafe void RunExitList(void* encodedBegin, void* encodedEnd)
    {
        if (encodedBegin == null)
        {
            return;
        }
        var begin = (void**)_decode_pointer(encodedBegin);
        var end = (void**)_decode_pointer(encodedEnd);
        while (--end >= begin)
        {
            if (*end != null)
            {
                ((delegate*<void>)(*end))();
            }
        }
        Marshal.FreeHGlobal((IntPtr)begin);
    }

    /// <summary>
    /// Stores the thread data in a new handle.
    /// </summary>
    internal static unsafe void AllocateThreadData(object value)
    {
        ThreadDataHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    /// <summary>
    /// The thread data, or null when none is stored.
    /// </summary>
    internal static unsafe object GetThreadDataObject()
    {
        return ThreadDataHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(ThreadDataHandle)).Target;
    }

    /// <summary>
    /// Frees the thread data's handle.
    /// </summary>
    internal static unsafe void FreeThreadData()
    {
        if (ThreadDataHandle != null)
        {
            GCHandle.FromIntPtr(new IntPtr(ThreadDataHandle)).Free();
            ThreadDataHandle = null;
        }
    }

    /// <summary>
    /// Destroys a facet node: its facet drops a reference and is deleted when none is left.
    /// </summary>
    internal static unsafe void ReleaseNodeFacet(std._Fac_node* node)
    {
        var facet = (std.locale.facet*)(*(int*)(((nint)node) + 4));
        delete((void*)ReleaseFacet(facet));
    }

    /// <summary>
    /// The container an iterator is bound to: the iterator's first word points at the container's
    /// aux record, whose first word points back at the container.
    /// </summary>
    internal static unsafe std._Container_base_aux* GetIteratorContainer(std._Iterator_base_aux* iterator)
    {
        return GetAuxContBase((std._Aux_cont*)(*(int*)iterator));
    }

    /// <summary>
    /// Releases the IplImage that the image's first word holds.
    /// </summary>
    internal static unsafe void ReleaseIplImage(CvImage* image)
    {
        cvReleaseImage((_IplImage**)image);
    }

    /// <summary>
    /// Adds a reference to the matrix's CvMat: to its header count when it has one, else to its
    /// data count (CvMat: type, step, refcount pointer, hdr_refcount).
    /// </summary>
    internal static unsafe void AddMatrixReference(CvMatrix* matrix)
    {
        var mat = (nint)(*(int*)matrix);
        if (mat != 0)
        {
            if (*(int*)(mat + 12) != 0)
            {
                *(int*)(mat + 12) += 1;
            }
            else if (*(int*)(mat + 8) != 0)
            {
                *(int*)(nint)(*(int*)(mat + 8)) += 1;
            }
        }
    }

    /// <summary>
    /// Drops the matrix's reference to its CvMat, as AddMatrixReference raises it: from its header count, releasing
    /// the header with its last reference, else from its data count, freeing the count with its
    /// last reference and clearing the refcount pointer; then clears the matrix.
    /// </summary>
    internal static unsafe void ReleaseMatrixReference(CvMatrix* matrix)
    {
        var mat = (nint)(*(int*)matrix);
        if (mat != 0)
        {
            if (*(int*)(mat + 12) != 0)
            {
                *(int*)(mat + 12) -= 1;
                if (*(int*)(mat + 12) == 0)
                {
                    cvReleaseMat((CvMat**)matrix);
                }
            }
            else if (*(int*)(mat + 8) != 0)
            {
                var refcount = (int*)(nint)(*(int*)(mat + 8));
                *refcount -= 1;
                if (*refcount == 0)
                {
                    cvFree_(refcount);
                    *(int*)(mat + 8) = 0;
                }
            }
        }
        *(int*)matrix = 0;
    }

    /// <summary>
    /// Copies the base filter's fields, the 180 bytes after its vtable word.
    /// </summary>
    internal static unsafe void CopyBaseFilterFields(CvBaseImageFilter* target, CvBaseImageFilter* source)
    {
        Buffer.MemoryCopy((void*)(((nint)source) + 4), (void*)(((nint)target) + 4), 180, 180);
    }

    /// <summary>
    /// Empties a point vector: frees its block and clears its first, last and end words.
    /// </summary>
    internal static unsafe void TidyPointVector(std.PointVectorValue* vector)
    {
        if (*(int*)(((nint)vector) + 12) != 0)
        {
            delete((void*)(*(int*)(((nint)vector) + 12)));
        }
        *(int*)(((nint)vector) + 12) = 0;
        *(int*)(((nint)vector) + 16) = 0;
        *(int*)(((nint)vector) + 20) = 0;
    }

    /// <summary>
    /// A point vector asked for more than it can hold.
    /// </summary>
    internal static void ThrowPointVectorTooLong()
    {
        throw new InvalidOperationException("vector<T> too long");
    }

    /// <summary>
    /// A blob vector asked for more than it can hold.
    /// </summary>
    internal static void ThrowBlobVectorTooLong()
    {
        throw new InvalidOperationException("vector<T> too long");
    }

    internal static unsafe void DestroyPoints(CvPoint* _First, CvPoint* _Last, std.PointAllocator* allocator)
    {
        for (; _First != _Last; _First++)
        {
            DestroyPointer(_First);
        }
    }

    internal static unsafe void FillPoints(CvPoint* _Ptr, uint _Count, CvPoint* _Val, std.PointAllocator* allocator)
    {
        for (uint i = 0; i < _Count; i++)
        {
            ConstructPoint(_Ptr + i, _Val);
        }
    }

    internal static unsafe void ConstructPoint(CvPoint* _Ptr, CvPoint* _Val)
    {
        *_Ptr = *_Val;
    }

    /// <summary>
    /// Allocates room for _Count points.
    /// </summary>
    internal static unsafe CvPoint* NewPoints(uint _Count, CvPoint* tag)
    {
        return (CvPoint*)@new(_Count * 8);
    }

    /// <summary>
    /// Allocates room for _Count aux records of one word each.
    /// </summary>
    internal static unsafe std._Aux_cont* NewAuxConts(uint _Count, std._Aux_cont* tag)
    {
        return (std._Aux_cont*)@new(_Count * 4);
    }

    /// <summary>
    /// Allocates room for _Count blob pointers of one word each.
    /// </summary>
    internal static unsafe CBlob** NewBlobPointers(uint _Count, CBlob** tag)
    {
        return (CBlob**)@new(_Count * 4);
    }

    internal static unsafe void DestroyBlobPointers(CBlob** _First, CBlob** _Last, std.BlobAllocator* allocator)
    {
    }

    internal static unsafe void FillNewBlobPointers(CBlob** _Ptr, uint _Count, CBlob** _Val, std.BlobAllocator* allocator)
    {
        FillBlobCount(_Ptr, _Count, _Val, default(std._Range_checked_iterator_tag));
    }

    internal static unsafe void FillBlobPointers(CBlob** _First, uint _Count, CBlob** _Val)
    {
        FillBlobCount(_First, _Count, _Val, default(std._Range_checked_iterator_tag));
    }

    internal static unsafe CBlob** CopyBlobPointers(CBlob** _First, CBlob** _Last, CBlob** _Ptr, std.BlobAllocator* allocator)
    {
        return MoveBlobsCount(_First, _Last, _Ptr, allocator, default(std._Scalar_ptr_iterator_tag), default(std._Range_checked_iterator_tag));
    }

    internal static unsafe CBlob** MoveBlobPointers(CBlob** _First, CBlob** _Last, CBlob** _Dest, std.BlobAllocator* allocator)
    {
        return MoveBlobsCount(_First, _Last, _Dest, allocator, default(std._Scalar_ptr_iterator_tag), default(std._Range_checked_iterator_tag));
    }

    /// <summary>
    /// Sorts the points by the predicate: builds a heap over them, then SortPointHeap takes
    /// it apart from the back.
    /// </summary>
    internal static unsafe void HeapSortPoints(CvPoint* _First, CvPoint* _Last, CBlob.comparaCvPoint _Pred, CvPoint* tag)
    {
        var count = (int)(_Last - _First);
        for (var hole = count / 2 - 1; hole >= 0; hole--)
        {
            AdjustHeap(_First, hole, count, _First[hole], _Pred);
        }
        SortPointHeap(_First, _Last, _Pred);
    }

    /// <summary>
    /// Orders three points by the predicate, so that the middle one is their median.
    /// </summary>
    internal static unsafe void OrderThreePoints(CvPoint* _First, CvPoint* _Mid, CvPoint* _Last, CBlob.comparaCvPoint _Pred)
    {
        if (_Pred.Invoke(*_Mid, *_First))
        {
            ExchangePoints(_Mid, _First);
        }
        if (_Pred.Invoke(*_Last, *_Mid))
        {
            ExchangePoints(_Last, _Mid);
        }
        if (_Pred.Invoke(*_Mid, *_First))
        {
            ExchangePoints(_Mid, _First);
        }
    }

    /// <summary>
    /// Swaps two points.
    /// </summary>
    internal static unsafe void ExchangePoints(CvPoint* _Left, CvPoint* _Right)
    {
        var point = *_Left;
        *_Left = *_Right;
        *_Right = point;
    }

    /// <summary>
    /// Pops the heap over the range: its top point moves to the last place, and the rest is made a
    /// heap again.
    /// </summary>
    internal static unsafe void PopPointHeap(CvPoint* _First, CvPoint* _Last, CBlob.comparaCvPoint _Pred)
    {
        var count = (int)(_Last - _First) - 1;
        var value = _First[count];
        _First[count] = *_First;
        AdjustHeap(_First, 0, count, value, _Pred);
    }

    /// <summary>
    /// Fills the hole with value, moving the larger child up until value fits, in a heap of count
    /// points where a parent is never less than its children.
    /// </summary>
    private static unsafe void AdjustHeap(CvPoint* _First, int hole, int count, CvPoint value, CBlob.comparaCvPoint _Pred)
    {
        var child = 2 * hole + 1;
        while (child < count)
        {
            if (child + 1 < count && _Pred.Invoke(_First[child], _First[child + 1]))
            {
                child++;
            }
            if (!_Pred.Invoke(value, _First[child]))
            {
                break;
            }
            _First[hole] = _First[child];
            hole = child;
            child = 2 * hole + 1;
        }
        _First[hole] = value;
    }

    /// <summary>
    /// The blob's features, computed by CBlob in the module's native half.
    /// </summary>
    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* ComputeBlobFeatures(CBlob* blob);

    /// <summary>
    /// Paints the blob into the image, by CBlob in the module's native half.
    /// </summary>
    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PaintBlob(CBlob* blob, _IplImage* image, CvScalar color, int offsetX, int offsetY);

    /// <summary>
    /// Empties the feature map, a native C++ map of the module's native half.
    /// </summary>
    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ClearFeatureTree(std.FeatureTree* map);
}
