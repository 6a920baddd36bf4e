using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nomad.Commons.Collections
{
    /// <summary>
    /// Provides parallel "overloads" for a few of the common LINQ operators/clauses.
    /// <para/>
    /// This class is not intended for use with Parallel LINQ queries as the methods are not expression aware.
    /// </summary>
    public static class ParallelEnumerableExtension
    {
        /// <summary>
        /// Swap two items within a list.
        /// </summary>
        /// <param name="list">The list to perform the swap in.</param>
        /// <param name="i">The 1st item index to swap.</param>
        /// <param name="j">The 2nd item index to swap.</param>
        private static void Swap<T>(IList<T> list, int i, int j)
        {
            T temp = list[i];
            list[i] = list[j];
            list[j] = temp;
        }

        /// <summary>
        /// Find the item half-way from 'low' to 'high'. Then swap the items around so all items to the left are
        /// less than half-way's value and all to the right are greater than or equal to that value.
        /// </summary>
        private static int Partition<T>(IList<T> list, int low, int high, IComparer<T> comparer)
        {
            // Midpoint of low and high; high + low can overflow only for ranges above half of
            // int.MaxValue. Example: low 10, high 20 gives middle 15.
            int middle = (high + low) / 2;
            T pivot = list[middle];

            int i = low;

            // Parks the pivot at low so the scan starts at low + 1 and never moves it; swapping it
            // back at the end puts it at its final index.
            Swap(list, low, middle);

            // Invariant: items low+1..i are less than the pivot, items i+1..j-1 are greater than
            // or equal to it.
            for (int j = low + 1; j <= high; j++)
                if (comparer.Compare(list[j], pivot) < 0)
                {
                    i++;
                    Swap(list, j, i);
                }

            // Index i is the last smaller item, so the pivot lands between the two groups and is
            // never part of either recursive call.
            Swap(list, low, i);

            return i;
        }

        /// <summary>
        /// Recursively call QuickSortParallel() on both sides of the middle point of the sub-list of
        /// items within list.
        /// </summary>
        private static void QuickSortParallel<T>(IList<T> list, int left, int right, IComparer<T> comparer)
        {
            if (right > left)
            {
                // Ranges spanning fewer than 2048 items, or a single-core machine, are sorted on
                // the calling thread because a parallel split would cost more than it saves.
                if (right - left < 2048 || MaxParallelCount == 1)
                {
                    QuickSortSequential(list, left, right, comparer);
                }
                else
                {
                    int pivot = Partition(list, left, right, comparer);

                    // Both halves are disjoint index ranges around the pivot, so the two tasks
                    // never touch the same slot in the list.
                    Parallel.Invoke(
                        delegate { QuickSortParallel(list, left, pivot - 1, comparer); },
                        delegate { QuickSortParallel(list, pivot + 1, right, comparer); }
                        );
                }
            }
        }

        /// <summary>
        /// Recursively call QuickSortSequential() on both sides of the middle point of the sub-list of
        /// items within list.
        /// </summary>
        private static void QuickSortSequential<T>(IList<T> list, int left, int right, IComparer<T> comparer)
        {
            if (right > left)
            {
                int pivot = Partition(list, left, right, comparer);

                QuickSortSequential(list, left, pivot - 1, comparer);
                QuickSortSequential(list, pivot + 1, right, comparer);
            }
        }

        /// <summary>
        /// Sort a given IList using the quick sort alogo that calls the 2nd halves of the initial sublists in
        /// parallel.
        /// </summary>
        /// <typeparam name="T">The type of items.</typeparam>
        /// <param name="list">The list items to sort.</param>
        public static void SortParallel<T>(this IList<T> list)
        {
            // An empty list gives right = -1, so the right > left check makes the call a no-op.
            QuickSortParallel(list, 0, list.Count - 1, Comparer<T>.Default);
        }

        public static void SortParallel<T>(this IList<T> list, IComparer<T> comparer)
        {
            // A null comparer falls back to the default comparer for T.
            QuickSortParallel(list, 0, list.Count - 1, comparer ?? Comparer<T>.Default);
        }

        public static void SortSequental<T>(this IList<T> list)
        {
            QuickSortSequential(list, 0, list.Count - 1, Comparer<T>.Default);
        }

        public static void SortSequental<T>(this IList<T> list, IComparer<T> comparer)
        {
            QuickSortSequential(list, 0, list.Count - 1, comparer ?? Comparer<T>.Default);
        }

        /// <summary>
        /// Read once per type load; a value of 1 switches both sorting and filtering to the
        /// sequential paths.
        /// </summary>
        private static readonly int MaxParallelCount = System.Environment.ProcessorCount;

        /// <summary>
        /// Perform individual element filtering as defined by a given predicate in a potential
        /// sharable CPU resource parallelized manner.
        /// </summary>
        public static IEnumerable<TSource> WhereParallel<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            if (predicate == null)
                throw new ArgumentNullException("predicate");

            if (MaxParallelCount == 1)
            {
                foreach (TSource item in source)
                    if (predicate(item))
                        yield return item;
            }
            else
            {
                // Source elements are buffered first, then the predicate is applied to the whole buffer in parallel.
                TSource[] valueBuffer = new TSource[MaxParallelCount * 16];
                // Sixteen items per core per batch; on 4 cores that is 64 values buffered before
                // the predicate runs.
                bool[] maskBuffer = new bool[valueBuffer.Length];
                int count = 0;

                foreach (TSource item in source)
                {
                    if (count >= valueBuffer.Length)
                    {
                        // The upper bound of Parallel.For is exclusive, so this call evaluates
                        // indices 0 to Length - 1.
                        Parallel.For(0, valueBuffer.Length, index => maskBuffer[index] = predicate(valueBuffer[index]));

                        for (int i = 0; i < maskBuffer.Length; i++)
                            if (maskBuffer[i])
                                yield return valueBuffer[i];

                        count = 0;
                        // Masks are reset so results from the previous batch cannot mark values in
                        // the next one.
                        Array.Clear(maskBuffer, 0, maskBuffer.Length);
                    }

                    // Items are yielded in source order, batch by batch, so filtering keeps the
                    // original ordering.
                    valueBuffer[count++] = item;
                }

                // Filter the remaining buffered values after the source enumeration is finished.
                if (count > 0)
                {
                    // The exclusive upper bound means indices 0 to count - 1 are evaluated.
                    Parallel.For(0, count, index => maskBuffer[index] = predicate(valueBuffer[index]));

                    for (int i = 0; i < count; i++)
                        if (maskBuffer[i])
                            yield return valueBuffer[i];
                }
            }
        }
    }
}
