using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;

namespace com.aldalin.brasalor.Commons.ParameterStrings
{
    /// <summary>
    /// Reads "Key=Value;Key=Value" text into a new T. Each key is mapped to a member; the value is
    /// converted to the member's type (bool from "true"/"false", enums by name, numbers invariant).
    /// Keys are matched ignoring case; keys without a mapping are skipped.
    /// </summary>
    public class ParameterStringParser<T> where T : new()
    {
        private readonly Dictionary<string, MemberInfo> mappings = new Dictionary<string, MemberInfo>(StringComparer.OrdinalIgnoreCase);

        /// <summary>When false, a key given without a value is refused with a FormatException.</summary>
        public bool AcceptEmptyMemberValue { get; set; }

        /// <summary>Maps the key named by the second expression's member to the first expression's member.</summary>
        public ParameterStringParser<T> AddMemberMapping<TMember, TKey>(Expression<Func<T, TMember>> member, Expression<Func<T, TKey>> key)
        {
            return AddMemberMapping(member, ParameterStringMembers.Of(key).Name);
        }

        public ParameterStringParser<T> AddMemberMapping<TMember>(Expression<Func<T, TMember>> member, string key)
        {
            mappings[key] = ParameterStringMembers.Of(member);
            return this;
        }

        /// <summary>
        /// A new T with the defaults (keyed by the parameter keys; may be null) and then the text's values.
        /// </summary>
        public T Parse(string text, IDictionary<string, object> defaults)
        {
            var result = new T();
            if (defaults != null)
            {
                foreach (var entry in defaults)
                {
                    Set(result, entry.Key, entry.Value);
                }
            }

            foreach (var part in (text ?? "").Split(';'))
            {
                if (part.Trim().Length == 0)
                {
                    continue;
                }

                var separator = part.IndexOf('=');
                if (separator < 0)
                {
                    throw new FormatException(string.Format("Параметр '{0}' задан без значения", part.Trim()));
                }

                var key = part.Substring(0, separator).Trim();
                var value = part.Substring(separator + 1).Trim();
                if (value.Length == 0 && !AcceptEmptyMemberValue)
                {
                    throw new FormatException(string.Format("Параметр '{0}' задан без значения", key));
                }

                Set(result, key, value);
            }

            return result;
        }

        private void Set(T target, string key, object value)
        {
            MemberInfo member;
            if (!mappings.TryGetValue(key, out member))
            {
                return;
            }

            var type = ParameterStringMembers.TypeOf(member);
            ParameterStringMembers.SetValue(member, target, Convert(value, type));
        }

        private static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }

            var text = System.Convert.ToString(value, CultureInfo.InvariantCulture);
            var targetType = Nullable.GetUnderlyingType(type) ?? type;
            if (text.Length == 0 && targetType != typeof(string))
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            if (targetType.IsEnum)
            {
                return Enum.Parse(targetType, text, true);
            }

            return System.Convert.ChangeType(text, targetType, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Writes the mapped members of a T as "Key=Value;Key=Value" text that <see cref="ParameterStringParser{T}"/>
    /// reads back. Members whose value is null are left out.
    /// </summary>
    public class ParameterStringBuilder<T>
    {
        private readonly List<KeyValuePair<string, MemberInfo>> mappings = new List<KeyValuePair<string, MemberInfo>>();

        public ParameterStringBuilder<T> AddMemberMapping<TMember>(Expression<Func<T, TMember>> member, string name)
        {
            mappings.Add(new KeyValuePair<string, MemberInfo>(name, ParameterStringMembers.Of(member)));
            return this;
        }

        public string Build(T source)
        {
            var parts = new List<string>();
            foreach (var mapping in mappings)
            {
                var value = ParameterStringMembers.GetValue(mapping.Value, source);
                if (value != null)
                {
                    parts.Add(mapping.Key + "=" + System.Convert.ToString(value, CultureInfo.InvariantCulture));
                }
            }

            return string.Join(";", parts);
        }
    }

    /// <summary>
    /// Property or field access for the parser and the builder.
    /// </summary>
    internal static class ParameterStringMembers
    {
        public static MemberInfo Of(LambdaExpression expression)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            var member = body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("Ожидается обращение к полю или свойству: " + expression);
            }

            return member.Member;
        }

        public static Type TypeOf(MemberInfo member)
        {
            return member is PropertyInfo property ? property.PropertyType : ((FieldInfo)member).FieldType;
        }

        public static object GetValue(MemberInfo member, object target)
        {
            return member is PropertyInfo property ? property.GetValue(target, null) : ((FieldInfo)member).GetValue(target);
        }

        public static void SetValue(MemberInfo member, object target, object value)
        {
            if (member is PropertyInfo property)
            {
                property.SetValue(target, value, null);
            }
            else
            {
                ((FieldInfo)member).SetValue(target, value);
            }
        }
    }
}
