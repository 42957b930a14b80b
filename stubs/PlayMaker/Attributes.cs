// Stand-in for PlayMaker's editor attributes (HutongGames.PlayMaker). They keep their values; there
// is no editor to read them.
using System;

namespace HutongGames.PlayMaker
{
    /// <summary>
    /// Only the members the actions use; PlayMaker's UIHint and VariableType have many more, so
    /// these numeric values differ from PlayMaker's.
    /// </summary>
    public enum UIHint
    {
        None,
        Variable,
        FsmString
    }

    public enum VariableType
    {
        String,
        Int
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActionCategoryAttribute : Attribute
    {
        public ActionCategoryAttribute(string category) { Category = category; }
        public string Category { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string text) { Text = text; }
        public string Text { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ActionSectionAttribute : Attribute
    {
        public ActionSectionAttribute(string section) { Section = section; }
        public string Section { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RequiredFieldAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class UIHintAttribute : Attribute
    {
        public UIHintAttribute(UIHint hint) { Hint = hint; }
        public UIHint Hint { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ObjectTypeAttribute : Attribute
    {
        public ObjectTypeAttribute(Type objectType) { ObjectType = objectType; }
        public Type ObjectType { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ArrayEditorAttribute : Attribute
    {
        public ArrayEditorAttribute(Type objectType, string elementName = "", int fixedSize = 0, int minSize = 0, int maxSize = 65536)
            : this(elementName, fixedSize, minSize, maxSize) { ObjectType = objectType; }

        public ArrayEditorAttribute(VariableType variableType, string elementName = "", int fixedSize = 0, int minSize = 0, int maxSize = 65536)
            : this(elementName, fixedSize, minSize, maxSize) { VariableType = variableType; }

        ArrayEditorAttribute(string elementName, int fixedSize, int minSize, int maxSize)
        {
            ElementName = elementName;
            FixedSize = fixedSize;
            MinSize = minSize;
            MaxSize = maxSize;
        }

        public Type ObjectType { get; }
        public VariableType VariableType { get; }
        public string ElementName { get; }
        public int FixedSize { get; }
        public int MinSize { get; }
        public int MaxSize { get; }
    }
}
