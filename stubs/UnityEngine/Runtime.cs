// Stand-in for the runtime that Unity's decompiled UnityScript calls: Boo.Lang (Builtins, the generator base
// classes), Boo.Lang.Runtime.RuntimeServices (late-bound calls by real reflection and arithmetic) and
// UnityScript.Lang (the growable Array, Extensions, UnityRuntimeServices, which starts a returned coroutine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Boo.Lang
{
    public static class Builtins
    {
        public static void print(object o) => UnityEngine.Debug.Log(o);
    }

    public abstract class GenericGenerator<T> : IEnumerable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
    {
        public int _state;
        protected T _current;
        public T Current => _current;
        object IEnumerator.Current => _current;
        public abstract bool MoveNext();
        public void Reset() => _state = 0;
        public void Dispose() { }
        protected bool Yield(int state, T value) { _state = state; _current = value; return true; }
        protected bool YieldDefault(int state) => Yield(state, default);
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

        static bool Fits(Type p, object a) =>
            a == null ? !p.IsValueType : p.IsInstanceOfType(a) || (IsNumber(a) && IsNumberType(p));

        public static object Invoke(object target, string name, object[] args)
        {
            Type type = target as Type ?? target.GetType();
            BindingFlags flags = target is Type ? BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy : Any;
            var candidates = type.GetMethods(flags).Where(m => m.Name == name && m.GetParameters().Length == args.Length &&
                m.GetParameters().Zip(args, (p, a) => Fits(p.ParameterType, a)).All(ok => ok)).ToList();
            MethodInfo method = candidates.FirstOrDefault(m => m.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType == a.GetType()).All(ok => ok))
                ?? candidates.FirstOrDefault(m => !m.IsGenericMethodDefinition)
                ?? throw new MissingMethodException(type.Name, name);
            object[] actual = method.GetParameters().Zip(args, (p, a) => Coerce(a, p.ParameterType)).ToArray();
            try { return method.Invoke(target is Type ? null : target, actual); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        static MemberInfo Member(Type type, string name) =>
            (MemberInfo)type.GetProperty(name, Any) ?? type.GetField(name, Any)
            ?? (type.BaseType == null ? null : Member(type.BaseType, name));

        public static object GetProperty(object target, string name)
        {
            if (name == "length" && (target is string || target is System.Array))
                return target is string s ? s.Length : ((System.Array)target).Length;
            switch (Member(target.GetType(), name))
            {
                case PropertyInfo p: return p.GetValue(target);
                case FieldInfo f: return f.GetValue(target);
                default: throw new MissingMemberException(target.GetType().Name, name);
            }
        }

        public static object SetProperty(object target, string name, object value)
        {
            switch (Member(target.GetType(), name))
            {
                case PropertyInfo p: p.SetValue(target, Coerce(value, p.PropertyType)); break;
                case FieldInfo f: f.SetValue(target, Coerce(value, f.FieldType)); break;
                default: throw new MissingMemberException(target.GetType().Name, name);
            }
            return value;
        }

        public static object GetSlice(object target, string name, object[] args)
        {
            object list = name == "" ? target : GetProperty(target, name);
            int i = UnboxInt32(args[0]);
            return list is IList l ? l[i] : throw new InvalidCastException(list?.GetType().Name + " can't be indexed");
        }

        public static object SetSlice(object target, string name, object[] args)
        {
            object list = name == "" ? target : GetProperty(target, name);
            object value = args[args.Length - 1];
            var l = (IList)list;
            int i = UnboxInt32(args[0]);
            l[i] = list is System.Array a ? Coerce(value, a.GetType().GetElementType()) : value;
            return value;
        }

        static bool IsNumberType(Type t) => t.IsPrimitive && t != typeof(bool) && t != typeof(char) || t == typeof(decimal);
        static bool IsNumber(object o) => o != null && IsNumberType(o.GetType());
        static bool IsIntegral(object o) => o is int || o is byte || o is sbyte || o is short || o is ushort || o is long || o is uint || o is ulong;

        public static object InvokeBinaryOperator(string op, object a, object b)
        {
            if (op == "op_Addition" && (a is string || b is string)) return $"{a}{b}";
            if (IsNumber(a) && IsNumber(b))
            {
                if (IsIntegral(a) && IsIntegral(b))
                {
                    long x = Convert.ToInt64(a), y = Convert.ToInt64(b);
                    switch (op)
                    {
                        case "op_Addition": return (int)(x + y);
                        case "op_Subtraction": return (int)(x - y);
                        case "op_Multiply": return (int)(x * y);
                        case "op_Division": return (int)(x / y);
                        case "op_GreaterThan": return x > y;
                        case "op_GreaterThanOrEqual": return x >= y;
                        case "op_LessThan": return x < y;
                        case "op_LessThanOrEqual": return x <= y;
                    }
                }
                else
                {
                    bool wide = a is double || b is double;
                    double x = Convert.ToDouble(a), y = Convert.ToDouble(b);
                    object num(double v) => wide ? v : (object)(float)v;
                    switch (op)
                    {
                        case "op_Addition": return num(x + y);
                        case "op_Subtraction": return num(x - y);
                        case "op_Multiply": return num(x * y);
                        case "op_Division": return num(x / y);
                        case "op_GreaterThan": return x > y;
                        case "op_GreaterThanOrEqual": return x >= y;
                        case "op_LessThan": return x < y;
                        case "op_LessThanOrEqual": return x <= y;
                    }
                }
            }
            foreach (Type t in new[] { a?.GetType(), b?.GetType() }.Where(t => t != null))
            {
                MethodInfo m = t.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(x => x.Name == op &&
                    x.GetParameters().Length == 2 && Fits(x.GetParameters()[0].ParameterType, a) && Fits(x.GetParameters()[1].ParameterType, b));
                if (m != null)
                    return m.Invoke(null, new[] { Coerce(a, m.GetParameters()[0].ParameterType), Coerce(b, m.GetParameters()[1].ParameterType) });
            }
            throw new InvalidOperationException($"{op} is not defined for {a?.GetType().Name} and {b?.GetType().Name}");
        }

        public static string op_Addition(string a, string b) => a + b;
        public static string op_Addition(string a, object b) => a + b;
        public static string op_Addition(object a, string b) => a + b;

        public static bool EqualityOperator(object a, object b)
        {
            if (a == null || b == null)
                return a is UnityEngine.Object ua ? !ua : b is UnityEngine.Object ub ? !ub : a == b;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a) == Convert.ToDouble(b);
            return a is UnityEngine.Object x && b is UnityEngine.Object y ? x == y : a.Equals(b);
        }

        public static bool ToBool(object o)
        {
            switch (o)
            {
                case null: return false;
                case bool b: return b;
                case UnityEngine.Object u: return u;
                case string s: return s.Length > 0;
            }
            return IsNumber(o) ? Convert.ToDouble(o) != 0 : true;
        }

        public static int UnboxInt32(object o) => Convert.ToInt32(o);
        public static float UnboxSingle(object o) => Convert.ToSingle(o);

        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value)) return value;
            if (toType.IsEnum) return Enum.ToObject(toType, value);
            if (IsNumber(value) && (IsNumberType(toType) || toType == typeof(bool))) return Convert.ChangeType(value, toType);
            if (value is System.Array arr && toType == typeof(UnityScript.Lang.Array)) return (UnityScript.Lang.Array)arr;
            throw new InvalidCastException($"Cannot cast {value.GetType().Name} to {toType.Name}");
        }
    }
}

namespace UnityScript.Lang
{
    // UnityScript's growable array: boxed values by index, growing on a write past the end.
    public class Array : IList
    {
        readonly List<object> items = new List<object>();
        public Array() { }
        public Array(int capacity) { for (int i = 0; i < capacity; i++) items.Add(null); }
        public Array(params object[] items) { this.items.AddRange(items); }
        public static implicit operator Array(System.Array a) => new Array(a.Cast<object>().ToArray());

        public int length => items.Count;
        public object this[int index]
        {
            get => items[index];
            set
            {
                while (items.Count <= index) items.Add(null);
                items[index] = value;
            }
        }
        public int Add(object value) { items.Add(value); return items.Count - 1; }
        public void Clear() => items.Clear();
        public void RemoveAt(int index) => items.RemoveAt(index);
        public System.Array ToBuiltin(Type type)
        {
            var a = System.Array.CreateInstance(type, items.Count);
            for (int i = 0; i < items.Count; i++) a.SetValue(Boo.Lang.Runtime.RuntimeServices.Coerce(items[i], type), i);
            return a;
        }

        bool IList.IsFixedSize => false;
        bool IList.IsReadOnly => false;
        int ICollection.Count => items.Count;
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => this;
        bool IList.Contains(object value) => items.Contains(value);
        int IList.IndexOf(object value) => items.IndexOf(value);
        void IList.Insert(int index, object value) => items.Insert(index, value);
        void IList.Remove(object value) => items.Remove(value);
        void ICollection.CopyTo(System.Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public static class Extensions
    {
        public static int get_length(System.Array a) => a.Length;
    }

    public static class UnityRuntimeServices
    {
        // As UnityScript did: a coroutine returned by a late-bound call on a script is started on it.
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
        {
            object r = Boo.Lang.Runtime.RuntimeServices.Invoke(target, name, args);
            if (r is IEnumerator e && !(target is Type) && target is MonoBehaviour mb && scriptBaseType.IsInstanceOfType(target))
                return mb.StartCoroutine_Auto(e);
            return r;
        }

        public static object GetProperty(object target, string name) => Boo.Lang.Runtime.RuntimeServices.GetProperty(target, name);

        public abstract class ValueTypeChange
        {
            public readonly object Target, Value;
            public readonly string Member;
            protected ValueTypeChange(object target, string member, object value) { Target = target; Member = member; Value = value; }
        }

        public class MemberValueTypeChange : ValueTypeChange
        {
            public MemberValueTypeChange(object target, string member, object value) : base(target, member, value) { }
        }

        public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
        {
            foreach (ValueTypeChange c in changes)
            {
                if (c.Value == null || !c.Value.GetType().IsValueType) break;
                Boo.Lang.Runtime.RuntimeServices.SetProperty(c.Target, c.Member, c.Value);
            }
        }
    }
}
