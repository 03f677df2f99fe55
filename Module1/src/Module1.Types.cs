// The native types that Module1 uses and nothing declares, each as the plainest type its uses
// allow: a type that Module1 only points at, or passes by value without reading, is an empty
// struct.
using System.Runtime.InteropServices;

/// <summary>
/// Two 4-byte ints, so a point takes 8 bytes, the size NewPoints multiplies its count by. The heap
/// routines and ExchangePoints copy points whole.
/// </summary>
internal struct CvPoint
{
    internal int x;
    internal int y;
}

internal struct CBlob
{
    /// <summary>
    /// Orders points along rows: by y, and by x within a row.
    /// </summary>
    internal struct comparaCvPoint
    {
        /// <summary>
        /// Strict order. For (3,1) and (1,2) the y values differ, and 1 &lt; 2 gives true. For
        /// (1,2) and (3,2) the y values tie, and 1 &lt; 3 gives true. Equal points give false
        /// either way, which lets AdjustHeap stop at value's place.
        /// </summary>
        internal bool Invoke(CvPoint a, CvPoint b)
        {
            return a.y == b.y ? a.x < b.x : a.y < b.y;
        }
    }
}

internal unsafe struct _IplImage
{
    internal sbyte* imageData;
    internal int widthStep;
}

internal struct BlobFeatures { }
internal struct CvBaseImageFilter { }
internal struct CvBoxFilter { }
internal struct CvFileStorage { }
internal struct CvImage { }
internal struct CvLaplaceFilter { }
internal struct CvLinearFilter { }
internal struct CvMat { }
internal struct CvMatrix { }
internal struct CvMemStorage { }
internal struct CvMorphology { }
internal struct CvRect { }
internal struct CvScalar { }
internal struct CvSeq { }
internal struct CvSeqReader { }
internal struct CvSeqWriter { }
internal struct CvSepFilter { }
internal struct CvSize { }
internal struct CvSlice { }
internal struct _s__ThrowInfo { }
internal struct _EXCEPTION_POINTERS { }
internal struct HandleSlot { }

internal static class CrtImplementationDetails
{
    internal struct LanguageSupport { }
    internal struct ThisModule { }

    internal static class Progress
    {
        internal enum State { }
    }
}

internal static class std
{
    internal struct AuxAllocator { }
    internal struct BlobIterator { }
    internal struct BlobIteratorBase { }
    internal struct BlobVector { }
    internal struct PointVector { }
    internal struct NativeRecordA { }
    internal struct PointAllocator { }
    internal struct BlobAllocator { }
    internal struct NativeRecordD { }
    internal struct PointIterator { }
    internal struct PointIteratorBase { }
    internal struct StringHolder { }
    internal struct _Aux_cont { }
    internal struct _Container_base_aux { }
    /// <summary>
    /// These tag structs carry no data. The blob routines pass default instances of them to pick a
    /// routine, as in the calls to FillBlobCount and MoveBlobsCount.
    /// </summary>
    internal struct _Different_checked_iterator_base_type_tag { }
    /// <summary>
    /// ReleaseNodeFacet reads a node as 4-byte words and takes the facet pointer from byte offset
    /// 4, right after the next pointer.
    /// </summary>
    internal struct _Fac_node { }
    internal struct _Iterator_base_aux { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Range_checked_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct _Unchanged_checked_iterator_base_type_tag { }
    internal struct _Undefined_move_tag { }
    internal struct PointVectorHolder { }
    /// <summary>
    /// TidyPointVector reads the first, last and end words at byte offsets 12, 16 and 20, frees the
    /// block that the first word points to, and clears all three words.
    /// </summary>
    internal struct PointVectorValue { }
    internal struct PointRandomIterator { }
    internal struct PointIteratorRoot { }
    internal struct PointPointerPair { }
    internal struct exception { }
    internal struct BlobRandomIterator { }
    internal struct BlobIteratorRoot { }
    internal struct FeatureMap { }
    internal struct FeatureTree { }
    internal struct logic_error { }
    internal struct random_access_iterator_tag { }
    internal struct runtime_error { }

    internal static class locale
    {
        internal struct facet { }
    }
}
