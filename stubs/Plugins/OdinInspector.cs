// Stand-in for Sirenix Odin Inspector's attributes: they only shape the Unity editor's inspector, so here they carry nothing.
using System;

namespace Sirenix.OdinInspector
{
    public enum InfoMessageType
    {
        None,
        Info,
        Warning,
        Error
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public abstract class InspectorAttribute : Attribute
    {
    }

    public class RequiredAttribute : InspectorAttribute
    {
    }

    public class FoldoutGroupAttribute : InspectorAttribute
    {
        /// <summary>
        /// These constructors drop their arguments. Odin's own attributes keep them as public
        /// members, such as a group name, an order, a minimum value, a label or a condition, so
        /// nothing here can read them back.
        /// </summary>
        public FoldoutGroupAttribute(string groupName, float order = 0)
        {
        }

        public FoldoutGroupAttribute(string groupName, bool expanded, float order = 0)
        {
        }
    }

    public class BoxGroupAttribute : InspectorAttribute
    {
        public BoxGroupAttribute(string group)
        {
        }
    }

    public class PropertyOrderAttribute : InspectorAttribute
    {
        public PropertyOrderAttribute(float order)
        {
        }
    }

    public class MinValueAttribute : InspectorAttribute
    {
        public MinValueAttribute(double minValue)
        {
        }
    }

    public class LabelTextAttribute : InspectorAttribute
    {
        public LabelTextAttribute(string text)
        {
        }
    }

    public class ValidateInputAttribute : InspectorAttribute
    {
        public ValidateInputAttribute(string condition, string defaultMessage, InfoMessageType messageType)
        {
        }
    }

    public class ValueDropdownAttribute : InspectorAttribute
    {
        public ValueDropdownAttribute(string memberName)
        {
        }
    }

    public class HideIfAttribute : InspectorAttribute
    {
        public HideIfAttribute(string condition, bool animate = true)
        {
        }
    }

    public class ShowIfAttribute : InspectorAttribute
    {
        public ShowIfAttribute(string condition, bool animate = true)
        {
        }

        public ShowIfAttribute(string condition, object optionalValue, bool animate = true)
        {
        }
    }
}
