using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace vimEx
{
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("svcutil", "4.7.3081.0")]
    [Serializable]
    [XmlType(Namespace = "urn:vim25")]
    public class TaskReasonUser
        : TaskReason
    {
        private string userNameField;

        [XmlElement(Order = 0)]
        public string userName
        {
            get
            {
                return userNameField;
            }
            set
            {
                userNameField = value;
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("svcutil", "4.7.3081.0")]
    [Serializable]
    [XmlType(Namespace = "urn:vim25")]
    public class CustomFieldValueChangedEvent
        : CustomFieldEvent
    {
        private ManagedEntityEventArgument entityField;

        private int fieldKeyField;

        private string nameField;

        private string valueField;

        private string prevStateField;

        [XmlElement(Order = 0)]
        public ManagedEntityEventArgument entity
        {
            get
            {
                return entityField;
            }
            set
            {
                entityField = value;
            }
        }

        [XmlElement(Order = 1)]
        public int fieldKey
        {
            get
            {
                return fieldKeyField;
            }
            set
            {
                fieldKeyField = value;
            }
        }

        [XmlElement(Order = 2)]
        public string name
        {
            get
            {
                return nameField;
            }
            set
            {
                nameField = value;
            }
        }

        [XmlElement(Order = 3)]
        public string value
        {
            get
            {
                return valueField;
            }
            set
            {
                valueField = value;
            }
        }

        [XmlElement(Order = 4)]
        public string prevState
        {
            get
            {
                return prevStateField;
            }
            set
            {
                prevStateField = value;
            }
        }
    }
}
