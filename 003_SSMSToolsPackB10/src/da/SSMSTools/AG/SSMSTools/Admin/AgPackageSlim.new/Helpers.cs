/*
 * Holds a service's cell-data kind together with the .NET type that provides it.
 */
using System;

public class ServiceDescriptor
{
    public CellDataKind Service { get; set; }
    public Type ServiceType { get; set; }
}
