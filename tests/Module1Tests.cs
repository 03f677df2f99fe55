/*
 * Exercises Module1's unsafe helpers: row perimeter sums over an IplImage buffer, growing an int
 * array, handle slots, app-domain exit bookkeeping, median-of-three selection and heap sorting of
 * CvPoint arrays, and DllMain reason checks. Several tests write Module1's static fields directly
 * and restore them in finally blocks, because those values are process-wide and other tests expect
 * the defaults.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    public unsafe class Module1Tests
    {
        /// <summary>
        /// The row comes first because the comparer used below orders points by y and only then by
        /// x.
        /// </summary>
        private static CvPoint P(int y, int x = 0)
        {
            return new CvPoint { x = x, y = y };
        }

        [Fact]
        public void GetExternPerimeterCountsBordersAndTheRowAbove()
        {
            Assert.Equal(2, Module1.GetExternPerimeter(0, 9, 5, 10, 10, null));
            Assert.Equal(-3, Module1.GetExternPerimeter(2, 5, 1, 10, 10, null));
            Assert.Equal(1 - 3, Module1.GetExternPerimeter(2, 5, 9, 10, 10, null) + 1);

            // Ten rows of 8 bytes each; with widthStep 8, index 8 + c is row 1, column c.
            sbyte[] pixels = new sbyte[8 * 10];
            pixels[8 + 2] = 1;
            pixels[8 + 3] = 2;
            pixels[8 + 4] = 3;
            // The element type is sbyte, so 200 is stored and read back as -56.
            pixels[8 + 5] = unchecked((sbyte)200);
            pixels[8 + 6] = 50;
            fixed (sbyte* data = pixels)
            {
                // Only imageData and widthStep are set; the rows are addressed from these two
                // fields alone.
                _IplImage image = new _IplImage { imageData = data, widthStep = 8 };
                // Row 2 reads columns 3 to 6 of row 1: 2 + 3 - 56 + 50.
                Assert.Equal(-1, Module1.GetExternPerimeter(3, 5, 2, 8, 10, &image));
                // Row 0 has no row above: only the border terms count.
                Assert.Equal(1 + (0 - 5), Module1.GetExternPerimeter(0, 5, 0, 8, 10, &image));
            }
        }

        [Fact]
        public void NewSubsumeGrowsTheArrayAndClearsTheNewSlot()
        {
            // Starting from null with index 0 yields a fresh array whose first slot is zeroed.
            int* subsumed = Module1.NewSubsume(null, 0);
            Assert.Equal(0, subsumed[0]);
            subsumed[0] = 7;
            // Growing to index 1 keeps the existing value and zeroes the new slot.
            subsumed = Module1.NewSubsume(subsumed, 1);
            Assert.Equal(7, subsumed[0]);
            Assert.Equal(0, subsumed[1]);
            Module1.free(subsumed);
        }

        [Fact]
        public void TheHandleSlotHoldsItsTargetUntilFreed()
        {
            // A local int serves as the slot; AllocateHandle writes a non-zero value into it, and
            // FreeHandle writes 0 back.
            int slot = 0;
            HandleSlot* handle = Module1.AllocateHandle((HandleSlot*)&slot);
            Assert.NotEqual(0, slot);
            // A newly allocated handle has no target until SetHandleTarget is called.
            Assert.Null(Module1.GetHandleTarget(handle));
            Module1.SetHandleTarget(handle, "The C++ module failed to load.\n");
            Assert.Equal("The C++ module failed to load.\n", Module1.GetHandleTarget(handle));
            Module1.FreeHandle(handle);
            Assert.Equal(0, slot);
        }

        [Fact]
        public void OnAppDomainExitRunsOnceAndOnlyAfterARegistration()
        {
            try
            {
                // With no registration recorded, an exit call leaves DomainCount untouched.
                Module1.AppExitRegistrations = 0;
                Module1.DomainCount = 2;
                Module1.OnAppDomainExit(null, null);
                Assert.Equal(2, Module1.DomainCount);

                // With one registration, two exit calls lower the count only once, and
                // AppExitGuard records that the exit has run.
                Module1.AppExitRegistrations = 1;
                Module1.OnAppDomainExit(null, null);
                Module1.OnAppDomainExit(null, null);
                Assert.Equal(1, Module1.DomainCount);
                Assert.Equal(1, Module1.AppExitGuard);

                // The caller that brings DomainCount to zero also runs the process-wide exit.
                Module1.ResetAppExitGuard();
                // Per-process state is set here so the test can see it cleared once the count
                // reaches zero.
                Module1.InitializedPerProcess = true;
                Module1.OnAppDomainExit(null, null);
                Assert.Equal(0, Module1.DomainCount);
                Assert.False(Module1.InitializedPerProcess);
            }
            finally
            {
                // Statics are put back to their defaults even if an assertion fails, so later
                // tests start clean.
                Module1.ResetAppExitRegistrations();
                Module1.ResetAppExitGuard();
                Module1.DomainCount = 0;
            }
        }

        [Fact]
        public void MedianOfThreeOrdersTheSamples()
        {
            CvPoint[] few = { P(5), P(9), P(1) };
            fixed (CvPoint* p = few)
            {
                // With three points the comparer sorts them in place into ascending y.
                Module1.MedianOfThree(p, p + 1, p + 2, default(CBlob.comparaCvPoint));
            }
            Assert.Equal(new[] { 1, 5, 9 }, few.Select(q => q.y));

            // 81 points: step (80 + 1) / 8 = 10, samples at 0, 10, 20; 30, 40, 50; 60, 70, 80.
            CvPoint[] many = Enumerable.Range(0, 81).Select(i => P(100)).ToArray();
            int[] samples = { 3, 1, 2, 9, 7, 8, 6, 4, 5 };
            int[] at = { 0, 10, 20, 30, 40, 50, 60, 70, 80 };
            for (int i = 0; i < 9; i++)
            {
                many[at[i]] = P(samples[i]);
            }
            fixed (CvPoint* p = many)
            {
                // Passing first, middle and last of an 81-point range brings all nine samples into
                // play, not only the three given.
                Module1.MedianOfThree(p, p + 40, p + 80, default(CBlob.comparaCvPoint));
            }
            // The medians 2, 8 and 5 end at 10, 40 and 70, and their median, 5, at the middle.
            Assert.Equal(new[] { 1, 2, 3, 7, 5, 9, 4, 8, 6 }, at.Select(i => many[i].y));
        }

        [Fact]
        public void SortPointHeapTakesAHeapApartInOrder()
        {
            // A heap by row, then column: no point is below either of its children.
            CvPoint[] heap = { P(9), P(7), P(8, 5), P(3), P(5), P(8, 2), P(1) };
            fixed (CvPoint* p = heap)
            {
                // The range is passed as begin and one-past-end pointers.
                Module1.SortPointHeap(p, p + heap.Length, default(CBlob.comparaCvPoint));
            }
            // (8,2) sorts before (8,5), which shows x breaking ties on equal y.
            Assert.Equal(new[] { "1,0", "3,0", "5,0", "7,0", "8,2", "8,5", "9,0" }, heap.Select(q => q.y + "," + q.x));
        }

        [Fact]
        public void DllMainStateChecksFollowTheReasons()
        {
            try
            {
                // These two checks hold in the reset state of uint.MaxValue, which the finally
                // block restores.
                Assert.False(Module1.IsDllMainActive());
                Assert.True(Module1.ShouldSkipCleanup());

                // Reason 1 counts as attach and marks DllMain active, so cleanup is not skipped.
                Module1.__native_dllmain_reason = 1;
                Assert.True(Module1.IsDllMainActive() && Module1.IsDllMainAttach() && !Module1.IsDllMainDetach());
                Assert.False(Module1.ShouldSkipCleanup());

                Module1.__native_dllmain_reason = 0;
                Assert.True(Module1.IsDllMainDetach() && !Module1.IsDllMainAttach());
                Assert.False(Module1.ShouldSkipCleanup());

                // Reason 2 makes cleanup skip again.
                Module1.__native_dllmain_reason = 2;
                Assert.True(Module1.ShouldSkipCleanup());

                Module1.__native_dllmain_reason = 1;
                // An active vcclrit reason forces skipping even while the DllMain reason is
                // attach.
                Module1.__native_vcclrit_reason = 0;
                Assert.True(Module1.IsVcclritActive() && Module1.ShouldSkipCleanup());
            }
            finally
            {
                Module1.__native_dllmain_reason = uint.MaxValue;
                Module1.__native_vcclrit_reason = uint.MaxValue;
            }
        }
    }
}
