/*
 * Extension methods that read SQL Server Management Studio result grids and support WinForms and
 * generic collection code. A grid's selected blocks are expanded into row and storage-column
 * pairs, and its hidden storage view is reached through reflection. Cell values and column types
 * are then read from that view, with wrapper types unwrapped through a public property. Also
 * covered are a bitwise all-flags test, recursive control enumeration, list tail slicing, and a
 * dependency-first ordering of items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Microsoft.SqlServer.Management.UI.Grid;

static public class GridExtensions
{    
    /// <summary>
    /// Both arguments must be the same enum type, or an ArgumentException is thrown. Every bit in
    /// flags must also be set in value; for example, value 6 with flags 2 gives true. A flags value
    /// of zero is always true.
    /// </summary>
    static public bool HasAllFlags( this Enum value, Enum flags )
    {
        Type valueType = value.GetType();
        Type flagsType = flags.GetType();

        if( valueType != flagsType ) throw new ArgumentException( StringTable.ff(34558) );

        ulong flagBits = Convert.ToUInt64( flags );

        return ( Convert.ToUInt64( value ) & flagBits ) == flagBits;
    }

    /// <summary>
    /// The sequence is lazy and is rebuilt on each enumeration. Deeper descendants come before each
    /// level's own children, so the result is not in tree order.
    /// </summary>
    static public IEnumerable<Control> GetDescendantControls( this Control control )
    {
        IEnumerable<Control> children = control.Controls.
            Cast<Control>();
        
        IEnumerable<Control> descendants = children.
            SelectMany( child => child.GetDescendantControls() ).
            Concat( children );

        return descendants;
    }

    static public IEnumerable<T> TakeLastItems<T>( this IList<T> items, int count )
    {
        // Math.Max stops the skip count going below zero. For example, five items with count 2
        // skips 3, and a count larger than the list returns every item.
        return items.Skip( Math.Max( 0, items.Count - count ) );
    }

    /// <summary>
    /// Results are produced lazily, reading SelectedCells only when enumeration starts. Each pair
    /// holds the row in Elapsed and the storage column in Hits.
    /// </summary>
    static public IEnumerable<CounterPair> EnumerateSelectedCells( this GridControl grid )
    {
        Microsoft.SqlServer.Management.UI.Grid.BlockOfCellsCollection blocks;
        int blockIndex;
        Microsoft.SqlServer.Management.UI.Grid.BlockOfCells block;
        long row;
        int column;

        blocks = grid.SelectedCells;

        for( blockIndex = 0; blockIndex < blocks.Count; blockIndex++ )
        {
            block = blocks[ blockIndex ];
            for( row = block.Y; row < block.Y + block.Height; row++ )
            {
                for( column = block.X; column < block.X + block.Width; column++ )
                {                        
                    // The column is turned from a UI index into a storage index, because the two
                    // orders can differ.
                    yield return
                        new CounterPair {
                            Elapsed = row,
                            Hits = grid.GetStorageColumnIndexByUIIndex( column ) };
                }
            }
        }
    }

    /// <summary>
    /// The view sits in a non-public instance field on GridStorage's runtime type. The as cast
    /// yields null if the value is not a StorageViewBase, and a missing field makes the chained
    /// GetValue call throw.
    /// </summary>
    static public

        Microsoft.SqlServer.Management.UI.Grid.StorageViewBase
    
    GetStorageView(
        this
        
        Microsoft.SqlServer.Management.UI.Grid.GridControl
        grid
    )
    {
        return
            (
                grid.GridStorage.
                GetType().
                GetField(

                    StringTable.ff(34362),

                    System.Reflection.BindingFlags.
                    NonPublic |
                    System.Reflection.BindingFlags.Instance
                ).
                GetValue( grid.GridStorage )
            )

            as

            Microsoft.SqlServer.Management.UI.Grid.StorageViewBase;
    }

    /// <summary>
    /// Cells whose runtime type name matches a prefix are unwrapped through a public property. All
    /// other cells, including null, are returned unchanged.
    /// </summary>
    static public object GetCellValue( this Microsoft.SqlServer.Management.UI.Grid.StorageViewBase storage, long row, int column )
    {
        object
            cellData =
            storage.GetCellData( row, column );
        
        if( cellData != null )
        {
            Type cellType = cellData.GetType();

            if( cellType.Name.ToLower().StartsWith(StringTable.ff(34355)) )
            {
                System.Reflection.PropertyInfo valueProperty =
                    cellType.GetProperty( StringTable.ff(34319),
                        System.Reflection.BindingFlags.Public |
                        System.Reflection.BindingFlags.Instance );
                
                if( valueProperty != null )
                {
                    // If the property getter throws, the cell's ToString result is returned
                    // instead.
                    try
                    {
                        return 
                            valueProperty.GetValue(
                                cellData, null );
                    }
                    catch
                    {
                        return cellData.ToString();
                    }
                }

                // A wrapper type without the property yields null, not the wrapper itself.
                return (object)null;
            }
        }

        return cellData;
    }

    static public string GetColumnDataTypeName( this Microsoft.SqlServer.Management.UI.Grid.StorageViewBase storage, int column )
    {
        // The caller's column number is one higher than the storage's column-info index, so column
        // 1 reads info 0.
        return storage.GetColumnInfo( column - 1 ).GetDataTypeName();
    }

    /// <summary>
    /// The column index is shifted the same way as in GetColumnDataTypeName. Wrapper field types
    /// are replaced by their property's type before being put into a kind.
    /// </summary>
    static public ServiceDescriptor GetColumnTypeInfo( this Microsoft.SqlServer.Management.UI.Grid.StorageViewBase storage, int column )
    {
        Type
            fieldType = storage.
                GetColumnInfo( column - 1 ).
                GetFieldType();

        if( fieldType.Name.ToLower().StartsWith(StringTable.ff(34309)) )
        {
            System.Reflection.PropertyInfo valueProperty =
                fieldType.GetProperty( StringTable.ff(34305),
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.Instance );

            // A wrapper without the property cannot be looked through, so its kind is Unknown.
            if( valueProperty == null )                
                return new ServiceDescriptor {
                    Service = CellDataKind.Unknown,
                    ServiceType = fieldType };

            fieldType = valueProperty.PropertyType;
        }

        // bool and decimal are also put into Float. Only exact type matches count, so nullable
        // numeric types fall through to later checks.
        if(
            ( fieldType == typeof( float ) ) ||
            ( fieldType == typeof( int ) ) ||
            ( fieldType == typeof( bool ) ) ||
            ( fieldType == typeof( double ) ) ||                
            ( fieldType == typeof( uint ) ) ||
            ( fieldType == typeof( ulong ) ) ||
            ( fieldType == typeof( short ) ) ||
            ( fieldType == typeof( long ) ) ||
            ( fieldType == typeof( ushort ) ) ||
            ( fieldType == typeof( decimal ) ) ||
            ( fieldType == typeof( byte ) )
        )
            return new ServiceDescriptor {
                Service = CellDataKind.Float,
                ServiceType = fieldType };

        if(
            ( fieldType == typeof( string ) ) ||
            ( fieldType == typeof( System.Guid ) )
        )
            return new ServiceDescriptor {
                Service = CellDataKind.Text,
                ServiceType = fieldType };

        if( fieldType == typeof( byte[] ) )
            return new ServiceDescriptor {
                Service = CellDataKind.Binary,
                ServiceType = fieldType };

        // The date check matches on the type's name rather than its identity, so any type whose
        // name contains either string counts.
        if(
            fieldType.Name.ToLower().Contains(StringTable.ff(34335)) ||
            fieldType.Name.ToLower().Contains(StringTable.ff(34330))
        )
            return new ServiceDescriptor {
                Service = CellDataKind.Date,
                ServiceType = fieldType };

        return new ServiceDescriptor {
            Service = CellDataKind.Unsupported,
            ServiceType = fieldType };
    }

    /// <summary>
    /// The result is a depth-first post-order, so every dependency is listed before the items that
    /// need it. For example, with A needing B and B needing C, input [A] gives [C, B, A]. The list
    /// is built eagerly, and each item appears only once.
    /// </summary>
    static public IEnumerable<T> FlattenHierarchy<T>( this IEnumerable<T> items, Func<T, IEnumerable<T>> getDependencies, bool throwOnCycle = false )
    {
        List<T>
            ordered = 
            new List<T>();
        HashSet<T>
            visited =
            new HashSet<T>();

        foreach( T item in items )
        {
            VisitNode<T>( item, visited, ordered, getDependencies, throwOnCycle );
        }

        return ordered;
    }

    static private void VisitNode<T>( T item, HashSet<T> visited, List<T> ordered, Func<T, IEnumerable<T>> getDependencies, bool throwOnCycle )
    {
        // An item is marked on entry, before its dependencies are visited. An item that is visited
        // but not yet ordered is therefore on the current path.
        if( !( visited.Contains( item ) ) )
        {
            visited.Add( item );

            foreach( T dependency in getDependencies( item ) )
            {
                VisitNode<T>( dependency, visited, ordered, getDependencies, throwOnCycle );
            }

            ordered.Add( item );

            return;
        }
        
        // Meeting an item that is on the current path means a cycle, such as A to B to A. Without
        // throwOnCycle the loop is just cut, and the order among the cycle's items is then
        // arbitrary.
        if( throwOnCycle && ! ordered.Contains( item ) )
        {
            throw new
                Exception(
                    StringTable.ff(34321) );
        }
    }
}
