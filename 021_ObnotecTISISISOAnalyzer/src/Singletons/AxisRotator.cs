/*
 * Maps between AxisVector values and 3D Vector values according to an integer orientation held by
 * each instance. It also compares and multiplies AxisVectors using only the components that
 * orientation selects. ToVector and FromVector choose their case from Orientation minus an integer
 * read from embedded data, while MatchesAxes and DotProduct switch on the orientation itself, so
 * one orientation number can select differently numbered cases in the two groups. The orientation
 * is the only state; each method reads it afresh on every call, so a change through the property
 * takes effect on the next call.
 */
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer;

namespace Singletons
{
    partial class AxisRotator
    {
        /// <summary>
        /// All four methods read this, through the property or directly. No range check is made,
        /// and a value that no case names falls through to each method's default branch.
        /// </summary>
        private int orientation;

        /// <summary>
        /// Stores the given orientation as is, so any int is accepted, negative values included.
        /// </summary>
        public AxisRotator(int orientation)
        {
            this.orientation = orientation;
        }

        /// <summary>
        /// Reads and writes the same field that DotProduct reads directly, so setting it here also
        /// changes which case DotProduct runs.
        /// </summary>
        public int Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }
        #region Métodos

        #region AXIS VECTOR
        /// <summary>
        /// Gets a vector in 3D space given a vector comprising specific axes.
        /// </summary>
        /// <param name="axes">The axes vector.</param>
        /// <returns>
        /// The vector with its x-y-z components set from the vector axes.
        /// </returns>
        public Vector ToVector(AxisVector axes)
        {
            // The case key is Orientation less an integer read from embedded data at offset 8528;
            // if that integer were k, an Orientation of k + 2 would run case 2. Cases 1 to 7 build
            // the vector from two components of axes plus a double read from embedded data, each
            // case at its own offset.
            switch (Orientation - EmbeddedDataReader.ReadInt32(8528))
            {
                case 1:
                    return
                        InstanceHolder0052.Invoke(
                            InstanceHolder0886.Get(axes),
                            SingletonHolder43.Get(axes),
                            EmbeddedDataReader.ReadDouble(8532));
                case 2:
                    return
                        InstanceHolder0052.Invoke(
                            InstanceHolder0223.Get(axes),
                            InstanceHolder0886.Get(axes),
                            EmbeddedDataReader.ReadDouble(8540));
                case 3:
                    return
                        InstanceHolder0052.Invoke(
                            SingletonHolder43.Get(axes),
                            InstanceHolder0223.Get(axes),
                            EmbeddedDataReader.ReadDouble(8548));
                case 4:
                    return
                        InstanceHolder0052.Invoke(
                            InstanceHolder0886.Get(axes),
                            StaticHolder0492.Get(axes),
                            EmbeddedDataReader.ReadDouble(8556));
                case 5:
                    return
                        InstanceHolder0052.Invoke(
                            SingletonHolder43.Get(axes),
                            StaticHolder0492.Get(axes),
                            EmbeddedDataReader.ReadDouble(8564));
                case 6:
                    return
                        InstanceHolder0052.Invoke(
                            InstanceHolder0223.Get(axes),
                            StaticHolder0492.Get(axes),
                            EmbeddedDataReader.ReadDouble(8572));
                case 7:
                    return
                        InstanceHolder0052.Invoke(
                            StaticHolder0492.Get(axes),
                            InstanceHolder0223.Get(axes),
                            EmbeddedDataReader.ReadDouble(8580));
                // Key 0 and any key outside 1 to 7, negative keys included, build the vector from
                // three components of axes and read no embedded value.
                case 0:
                default:
                    return InstanceHolder0052.Invoke(
                        InstanceHolder0886.Get(axes),
                        SingletonHolder43.Get(axes),
                        InstanceHolder0223.Get(axes));
            }
        }

        /// <summary>
        /// Gets an axes vector given a vector in 3D space.
        /// </summary>
        /// <param name="vector">The vector.</param>
        /// <param name="axisMask">The axis mask with the order of the components in the new axes vector given the x-y-z components of the original vector.</param>
        /// <returns>
        /// The axis vector.
        /// </returns>
        public AxisVector FromVector(Vector vector, AxisVector axisMask)
        {
            // The key subtracts an integer read at a different embedded offset than the one
            // ToVector uses, so the two methods need not choose matching cases for the same
            // orientation.
            switch (Orientation - EmbeddedDataReader.ReadInt32(8588))
            {
                // In every case but the default, the last two arguments come from axisMask through
                // SingletonHolder0315 and StaticHolder038. The cases differ only in which of the
                // first four slots receive the vector's SingletonHolder82 and Holder100
                // components, with the remaining slots filled from axisMask.
                case 1:
                    return AxisVectorFactory.Invoke(
                        SingletonHolder82.Get(vector),
                        Holder100.Get(vector),
                        InstanceHolder0223.Get(axisMask),
                        StaticHolder0492.Get(axisMask),
                        SingletonHolder0315.Get(axisMask),
                        StaticHolder038.Get(axisMask));
                case 2:
                    return AxisVectorFactory.Invoke(
                        Holder100.Get(vector),
                        SingletonHolder43.Get(axisMask),
                        SingletonHolder82.Get(vector),
                        StaticHolder0492.Get(axisMask),
                        SingletonHolder0315.Get(axisMask),
                        StaticHolder038.Get(axisMask));
                case 3:
                    return AxisVectorFactory.Invoke(
                        InstanceHolder0886.Get(axisMask),
                        SingletonHolder82.Get(vector),
                        Holder100.Get(vector),
                        StaticHolder0492.Get(axisMask),
                        SingletonHolder0315.Get(axisMask),
                        StaticHolder038.Get(axisMask));
                case 4:
                    return AxisVectorFactory.Invoke(
                        SingletonHolder82.Get(vector),
                        SingletonHolder43.Get(axisMask),
                        InstanceHolder0223.Get(axisMask),
                        Holder100.Get(vector),
                        SingletonHolder0315.Get(axisMask),
                        StaticHolder038.Get(axisMask));
                case 5:
                    return AxisVectorFactory.Invoke(
                        InstanceHolder0886.Get(axisMask),
                        SingletonHolder82.Get(vector),
                        InstanceHolder0223.Get(axisMask),
                        Holder100.Get(vector),
                        SingletonHolder0315.Get(axisMask),
                        StaticHolder038.Get(axisMask));
                case 6:
                    return AxisVectorFactory.Invoke(
                        InstanceHolder0886.Get(axisMask),
                        SingletonHolder43.Get(axisMask),
                        SingletonHolder82.Get(vector),
                        Holder100.Get(vector),
                        SingletonHolder0315.Get(axisMask),
                        StaticHolder038.Get(axisMask));
                case 7:
                    return AxisVectorFactory.Invoke(
                        InstanceHolder0886.Get(axisMask),
                        SingletonHolder43.Get(axisMask),
                        Holder100.Get(vector),
                        SingletonHolder82.Get(vector),
                        SingletonHolder0315.Get(axisMask),
                        StaticHolder038.Get(axisMask));
                // Key 0 is the only case that also takes a third component of vector, through
                // Sentinel122, so its first three slots all come from vector and only the last
                // three from axisMask.
                case 0:
                    return AxisVectorFactory.Invoke(
                        SingletonHolder82.Get(vector),
                        Holder100.Get(vector),
                        Sentinel122.Get(vector),
                        StaticHolder0492.Get(axisMask),
                        SingletonHolder0315.Get(axisMask),
                        StaticHolder038.Get(axisMask));
                // An out-of-range key builds nothing and returns axisMask itself, so the vector
                // argument has no effect on the result.
                default:
                    return axisMask;
            }
        }

        /// <summary>
        /// Determines whether an axes vector equals the value of another.
        /// </summary>
        /// <param name="first">The vector to check.</param>
        /// <param name="second">The reference vector.</param>
        /// <returns></returns>
        public bool MatchesAxes(AxisVector first, AxisVector second)
        {
            // Unlike ToVector and FromVector, this switch uses Orientation with no embedded
            // offset.
            switch (Orientation)
            {
                // Each case compares two components. When the first pair is equal, the result is
                // whether the second pair is equal; when it differs, the result comes from an
                // embedded integer read at that case's own offset, true when the integer is
                // nonzero.
                case 0:
                    if (InstanceHolder0223.Get(first) == InstanceHolder0223.Get(second))
                        return StaticHolder0492.Get(first) == StaticHolder0492.Get(second);
                    return EmbeddedDataReader.ReadInt32(8592) != 0;
                case 1:
                    if (SingletonHolder43.Get(first) == SingletonHolder43.Get(second))
                        return StaticHolder0492.Get(first) == StaticHolder0492.Get(second);
                    return EmbeddedDataReader.ReadInt32(8596) != 0;
                case 2:
                    if (InstanceHolder0886.Get(first) == InstanceHolder0886.Get(second))
                        return StaticHolder0492.Get(first) == StaticHolder0492.Get(second);
                    return EmbeddedDataReader.ReadInt32(8600) != 0;
                case 3:
                    if (SingletonHolder43.Get(first) == SingletonHolder43.Get(second))
                        return InstanceHolder0223.Get(first) == InstanceHolder0223.Get(second);
                    return EmbeddedDataReader.ReadInt32(8604) != 0;
                case 4:
                    if (InstanceHolder0886.Get(first) == InstanceHolder0886.Get(second))
                        return InstanceHolder0223.Get(first) == InstanceHolder0223.Get(second);
                    return EmbeddedDataReader.ReadInt32(8608) != 0;
                // Cases 5 and 6 make the same comparisons and differ only in which embedded
                // integer they read when the first pair differs.
                case 5:
                    if (InstanceHolder0886.Get(first) == InstanceHolder0886.Get(second))
                        return SingletonHolder43.Get(first) == SingletonHolder43.Get(second);
                    return EmbeddedDataReader.ReadInt32(8612) != 0;
                case 6:
                    if (InstanceHolder0886.Get(first) == InstanceHolder0886.Get(second))
                        return SingletonHolder43.Get(first) == SingletonHolder43.Get(second);
                    return EmbeddedDataReader.ReadInt32(8616) != 0;
                // Orientation 7, negative values and any other unnamed value compare the whole
                // vectors through AxisVectorEquality rather than two components.
                default:
                    return AxisVectorEquality.Invoke(first, second);
            }
        }

        /// <summary>
        /// Gets the dot product of two axes vectors.
        /// </summary>
        /// <param name="first">The first axes vector.</param>
        /// <param name="second">The second axes vector.</param>
        /// <returns>
        /// The sum of the products of the components used by the orientation.
        /// </returns>
        public double DotProduct(AxisVector first, AxisVector second)
        {
            // Switches on the raw field, as MatchesAxes does, but the components each case uses
            // are not the ones MatchesAxes compares for the same number; case 0 here multiplies
            // the InstanceHolder0886 and SingletonHolder43 components.
            switch (orientation)
            {
                // Worked example: with orientation 0, components 1 and 2 in first and 3 and 4 in
                // second give 1*3 + 2*4 = 11.
                case 0:
                    return InstanceHolder0886.Get(first) * InstanceHolder0886.Get(second) +
                        SingletonHolder43.Get(first) * SingletonHolder43.Get(second);
                case 1:
                    return InstanceHolder0886.Get(first) * InstanceHolder0886.Get(second) +
                        InstanceHolder0223.Get(first) * InstanceHolder0223.Get(second);
                case 2:
                    return SingletonHolder43.Get(first) * SingletonHolder43.Get(second) +
                        InstanceHolder0223.Get(first) * InstanceHolder0223.Get(second);
                case 3:
                    return InstanceHolder0886.Get(first) * InstanceHolder0886.Get(second) +
                        StaticHolder0492.Get(first) * StaticHolder0492.Get(second);
                case 4:
                    return SingletonHolder43.Get(first) * SingletonHolder43.Get(second) +
                        StaticHolder0492.Get(first) * StaticHolder0492.Get(second);
                // Orientations 5 and 6 share one two-term sum over the InstanceHolder0223 and
                // StaticHolder0492 components.
                case 5:
                case 6:
                    return InstanceHolder0223.Get(first) * InstanceHolder0223.Get(second) +
                        StaticHolder0492.Get(first) * StaticHolder0492.Get(second);
                // Every other value, 7 included, sums three products, so it adds a term the
                // two-term cases leave out; with components 1, 2, 3 and 4, 5, 6 the result is 4 +
                // 10 + 18 = 32.
                default:
                    return InstanceHolder0886.Get(first) * InstanceHolder0886.Get(second) +
                        SingletonHolder43.Get(first) * SingletonHolder43.Get(second) +
                        InstanceHolder0223.Get(first) * InstanceHolder0223.Get(second);
            }
        }
        #endregion //AXIS VECTOR

        #endregion //Métodos

    }
}
