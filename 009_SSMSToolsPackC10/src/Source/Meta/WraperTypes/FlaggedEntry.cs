/// <summary>
/// Extends GenericTypeNode with several public fields and a Flags2 bit field, and exposes six
/// single-bit flags (16, 32, 64, 128, 256 and 512) through paired test and set methods. Each setter
/// changes only its own bit, so the flags can be set in any order without disturbing each other or
/// any other bits of Flags2. The constructor passes the name to the base class and starts Capacity
/// at 8.
/// </summary>
internal sealed class FlaggedEntry : GenericTypeNode
{
    /// <summary>
    /// The flag methods read and write only bits 16 through 512 of this field, so any other bits in
    /// it keep their values.
    /// </summary>
    public int Flags2;
    public TypeNode[] Items;
    public MemberEntry[] Links;
    public int Capacity;
    public long Timestamp;
    public object Owner;
    public object Payload;
    public string Label;
    public bool IsReady;
    internal MetadataReader Metadata;
    internal global::System.Reflection.MethodBase CallTarget;

    public bool IsFlag32Set()
    {
        // Masking with 32 and then comparing with 32 isolates that one bit: for Flags2 = 48 (32 +
        // 16) the result is true.
        bool isSet = (this.Flags2 & 32) == 32;
        return isSet;
    }

    public void SetFlag32(bool value)
    {
        if (value)
        {
            this.Flags2 |= 32;
        }
        else
        {
            // Clearing ANDs with the complement of the bit, so Flags2 = 48 becomes 16 and the
            // other bits are left unchanged.
            this.Flags2 &= ~32;
        }
    }

    public bool IsFlag64Set()
    {
        bool isSet = (this.Flags2 & 64) == 64;
        return isSet;
    }

    public void SetFlag64(bool value)
    {
        if (value)
        {
            this.Flags2 |= 64;
        }
        else
        {
            this.Flags2 &= ~64;
        }
    }

    public bool IsFlag16Set()
    {
        bool isSet = (this.Flags2 & 16) == 16;
        return isSet;
    }

    public void SetFlag16(bool value)
    {
        if (value)
        {
            this.Flags2 |= 16;
        }
        else
        {
            this.Flags2 &= ~16;
        }
    }

    public bool IsFlag256Set()
    {
        bool isSet = (this.Flags2 & 256) == 256;
        return isSet;
    }

    public void SetFlag256(bool value)
    {
        if (value)
        {
            this.Flags2 |= 256;
        }
        else
        {
            this.Flags2 &= ~256;
        }
    }

    public bool IsFlag512Set()
    {
        bool isSet = (this.Flags2 & 512) == 512;
        return isSet;
    }

    public void SetFlag512(bool value)
    {
        if (value)
        {
            this.Flags2 |= 512;
        }
        else
        {
            this.Flags2 &= ~512;
        }
    }

    public bool IsFlag128Set()
    {
        bool isSet = (this.Flags2 & 128) == 128;
        return isSet;
    }

    public void SetFlag128(bool value)
    {
        if (value)
        {
            this.Flags2 |= 128;
        }
        else
        {
            this.Flags2 &= ~128;
        }
    }

    public FlaggedEntry(string name) : base(name)
    {
        this.Capacity = 8;
    }
}
