partial class LayoutToolForm
{
    /// <summary>
    /// Per-object layout arrays: X and Y 16-bit, Z and heading single bytes.
    /// </summary>
    private class LayoutData
    {
        public short[] PositionX;
        public short[] PositionY;
        public byte[] PositionZ;
        public byte[] Flags;
        public byte[] ObjectIndex;
        public byte[] Heading;
    }
}
