// Stand-in: part of the SSMS host stand-in. SSMS hands an add-in COM objects behind large interfaces (DTE2, Window,
// TextDocument, ...). Here each is a plain class holding only the members the program calls; this small RealProxy
// adapter exposes it through the interface and forwards every call by member name. A member no class holds throws
// NotImplementedException naming it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Ssms.StandIn
{
    /// <summary>Names the interfaces a plain host class stands for, so that casts to any of them hold.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class StandsForAttribute : Attribute
    {
        public StandsForAttribute(params Type[] interfaces) { Interfaces = interfaces; }

        public Type[] Interfaces { get; }
    }

    /// <summary>A host class whose interfaces depend on its state (a bar control is a button or a popup).</summary>
    public interface IHostCasts
    {
        bool CanCastTo(Type type);
    }

    public sealed class ComProxy : RealProxy, IRemotingTypeInfo
    {
        private static readonly ConditionalWeakTable<object, ComProxy> Proxies = new ConditionalWeakTable<object, ComProxy>();

        private readonly List<Type> interfaces = new List<Type>();

        private ComProxy(Type type, object target)
            : base(type)
        {
            Target = target;
            interfaces.Add(type);
            foreach (StandsForAttribute a in target.GetType().GetCustomAttributes(typeof(StandsForAttribute), true))
            {
                interfaces.AddRange(a.Interfaces);
            }
        }

        public object Target { get; }

        public string TypeName { get; set; }

        /// <summary>The target seen through interface <typeparamref name="T"/>; one proxy a target.</summary>
        public static T As<T>(object target) where T : class
        {
            return (T)Wrap(typeof(T), target);
        }

        public static object Wrap(Type type, object target)
        {
            if (target == null || type.IsInstanceOfType(target) || RemotingServices.IsTransparentProxy(target))
            {
                return target;
            }
            ComProxy proxy = Proxies.GetValue(target, t => new ComProxy(type, t));
            if (!proxy.interfaces.Contains(type))
            {
                proxy.interfaces.Add(type);
            }
            return proxy.GetTransparentProxy();
        }

        /// <summary>The plain host object behind a proxy (or the object itself).</summary>
        public static object Unwrap(object o)
        {
            return o != null && RemotingServices.IsTransparentProxy(o) && RemotingServices.GetRealProxy(o) is ComProxy p ? p.Target : o;
        }

        public bool CanCastTo(Type fromType, object o)
        {
            if (Target is IHostCasts casts)
            {
                return casts.CanCastTo(fromType);
            }
            return fromType.IsInstanceOfType(Target) || interfaces.Any(i => fromType.IsAssignableFrom(i));
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodInfo declared = (MethodInfo)call.MethodBase;
            object[] args = call.Args;
            try
            {
                object result;
                if (declared.DeclaringType == typeof(object))
                {
                    result = declared.Invoke(Target, args);
                }
                else
                {
                    result = Forward(declared, call.MethodName, args);
                }
                if (result != null && declared.ReturnType.IsInterface && !declared.ReturnType.IsInstanceOfType(result))
                {
                    result = Wrap(declared.ReturnType, result);
                }
                return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
            }
            catch (TargetInvocationException e)
            {
                return new ReturnMessage(e.InnerException, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }

        private object Forward(MethodInfo declared, string name, object[] args)
        {
            Type type = Target.GetType();
            const BindingFlags Flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            MethodInfo method = type.GetMethods(Flags).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method == null && name.Contains("."))
            {
                string shortName = name.Substring(name.LastIndexOf('.') + 1);
                method = type.GetMethods(Flags).FirstOrDefault(m => m.Name == shortName && m.GetParameters().Length == args.Length);
            }
            if (method != null)
            {
                return method.Invoke(Target, args);
            }
            if (name.StartsWith("get_") || name.StartsWith("set_"))
            {
                PropertyInfo property = type.GetProperty(name.Substring(4), Flags);
                if (property != null)
                {
                    if (name.StartsWith("get_"))
                    {
                        return property.GetValue(Target, args);
                    }
                    property.SetValue(Target, args[args.Length - 1], args.Take(args.Length - 1).ToArray());
                    return null;
                }
            }
            if (name.StartsWith("add_") || name.StartsWith("remove_"))
            {
                EventInfo ev = type.GetEvent(name.Substring(name.IndexOf('_') + 1), Flags);
                if (ev != null)
                {
                    Delegate handler = (Delegate)args[0];
                    if (handler != null && handler.GetType() != ev.EventHandlerType)
                    {
                        handler = Delegate.CreateDelegate(ev.EventHandlerType, handler.Target, handler.Method);
                    }
                    if (name.StartsWith("add_"))
                    {
                        ev.AddEventHandler(Target, handler);
                    }
                    else
                    {
                        ev.RemoveEventHandler(Target, handler);
                    }
                    return null;
                }
            }
            throw new NotImplementedException(declared.DeclaringType.Name + "." + name + " (host stand-in " + type.Name + ")");
        }
    }
}
