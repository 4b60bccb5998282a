using System;
using System.Drawing;

namespace DORLETIX
{
    /// <summary>
    /// Images of the controls. The art is missing, so every image is a blank 16 x 16 placeholder.
    /// Each get returns a new bitmap, which the caller may dispose.
    /// </summary>
    public static class PLRes
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        public static Bitmap Error { get { return Blank(); } }
        public static Bitmap Warning { get { return Blank(); } }
        public static Bitmap Question { get { return Blank(); } }
        public static Bitmap Search { get { return Blank(); } }
        public static Bitmap hand { get { return Blank(); } }
        public static Bitmap PostCode { get { return Blank(); } }
        public static Bitmap dollar { get { return Blank(); } }
        public static Bitmap Package { get { return Blank(); } }
        public static Bitmap pound { get { return Blank(); } }
        public static Bitmap Service { get { return Blank(); } }
        public static Bitmap user { get { return Blank(); } }
        public static Bitmap WalkIn { get { return Blank(); } }
        public static Bitmap truck { get { return Blank(); } }
        public static Bitmap fulltruck { get { return Blank(); } }
        public static Bitmap prev { get { return Blank(); } }
        public static Bitmap next { get { return Blank(); } }
    }
}
