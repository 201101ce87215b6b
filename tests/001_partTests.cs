using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using Xunit;

public class PartTests001
{
    [Fact]
    public void StreamGuard_hands_a_stream_on_and_rejects_a_null_one()
    {
        var stream = new MemoryStream(new byte[] { 1, 2, 3 });
        Assert.Same(stream, StreamGuard.EnsureStream(stream));
        var e = Assert.Throws<InvalidOperationException>(() => StreamGuard.EnsureStream(null));
        Assert.Equal("The stream is null.", e.Message);
    }

    [Fact]
    public void DelegateFactory_binds_its_dynamic_method_to_a_target()
    {
        var method = new DynamicMethod("Length", typeof(int), new[] { typeof(string) }, typeof(PartTests001).Module);
        ILGenerator il = method.GetILGenerator();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Callvirt, typeof(string).GetProperty("Length").GetGetMethod());
        il.Emit(OpCodes.Ret);
        var bound = (Func<int>)new DelegateFactory(method, typeof(Func<int>)).CreateBoundDelegate("abcd");
        Assert.Equal(4, bound());
    }

    [Fact]
    public void EntryCache_keeps_shared_bindings_by_key_and_others_by_declaring_type()
    {
        var cache = new EntryCache();
        MethodBase onString = typeof(string).GetMethod("Trim", Type.EmptyTypes);
        MethodBase onObject = typeof(object).GetMethod("ToString");
        var shared = new CachedBinding(false);
        cache.AddEntry(1, onString, shared);
        Assert.Same(shared, cache.TryGetEntry(1, onObject));

        var perType = new CachedBinding(true);
        cache.AddEntry(2, onString, perType);
        Assert.Same(perType, cache.TryGetEntry(2, onString));
        Assert.Null(cache.TryGetEntry(2, onObject));
        Assert.Null(cache.TryGetEntry(3, onString));
    }
}
