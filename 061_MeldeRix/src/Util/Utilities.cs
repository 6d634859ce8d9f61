namespace MeldeRix.Util {
    /// <summary>
    /// Utilities.
    /// </summary>
    public static class Utilities {
        /// <summary>
        /// Swaps items.
        /// </summary>
        /// <typeparam name="T">The type of the items to swap.</typeparam>
        /// <param name="left">Left item.</param>
        /// <param name="right">Right item.</param>
        public static void Swap<T>(ref T left, ref T right) {
            // For reference types, only the references are exchanged, not the objects.
            T temp = left;
            left = right;
            right = temp;
        }
    }
}
