/*
 * Builds a three-slot value key that compares and hashes on all three slots and sorts itself into
 * one of four lookup cases by two slots' Level values. Separately, it finds the first grid editor
 * control among a tab page's children, doing all the work once in the constructor.
 */
using System.Linq;
using System.Windows.Forms;

public struct CacheKey
{
    private readonly CacheSlot _subject;
    private readonly CacheSlot _propertyType;
    private readonly CacheSlot _subjectType;

    public CacheKey(CacheSlot subject, CacheSlot subjectType, CacheSlot propertyType)
    {
        _subject = subject;
        _subjectType = subjectType;
        _propertyType = propertyType;
    }

    public LookupResult Lookup
    {
        get
        {
            var type = _subjectType;
            // The property type's Level picks the result's first word and the subject type's Level
            // its last, where non-zero means Property; e.g. subject type Level 2 with property
            // type Level 0 gives ReferenceToProperty.
            if (type.Level != 0)
            {
                type = _propertyType;
                return type.Level != 0 ? LookupResult.PropertyToProperty : LookupResult.ReferenceToProperty;
            }
            type = _propertyType;
            return type.Level != 0 ? LookupResult.PropertyToReference : LookupResult.ReferenceToReference;
        }
    }

    public CacheSlot Secondary
    {
        get { return _propertyType; }
    }

    public CacheSlot Tertiary
    {
        get { return _subjectType; }
    }

    public CacheSlot Primary
    {
        get { return _subject; }
    }

    public bool Matches(CacheKey other)
    {
        return _subject == other._subject && _propertyType == other._propertyType
               && _subjectType == other._subjectType;
    }

    public override bool Equals(object obj)
    {
        return !ReferenceEquals(null, obj) && obj is CacheKey && Matches((CacheKey) obj);
    }

    public override int GetHashCode()
    {
        // Multiplying by 397 before each XOR makes the hash depend on field position, so the same
        // slots in swapped fields usually hash differently.
        return ((_subject.GetHashCode()*397) ^ _propertyType.GetHashCode())*397 ^ _subjectType.GetHashCode();
    }

    public static bool operator ==(CacheKey left, CacheKey right)
    {
        return left.Matches(right);
    }

    public static bool operator !=(CacheKey left, CacheKey right)
    {
        return !(left == right);
    }
}

public class TabPageLocator
{
    private ControlGroup _control;
    private TabPage _page;

    public TabPageLocator(TabPage page)
    {
        Page = page;
        var editorControls = Page.GetChildren();
        // Children are matched by the simple name of their runtime type; if none matches,
        // FirstControl stays null.
        var gridControl =
            editorControls.Where(a => a.GetType().Name == "GridEditorControlEx")
                .Select(a => new ControlGroup(a))
                .FirstOrDefault();
        FirstControl = gridControl;
    }

    public ControlGroup FirstControl
    {
        get { return _control; }
        private set { _control = value; }
    }

    public TabPage Page
    {
        get { return _page; }
        private set { _page = value; }
    }
}
