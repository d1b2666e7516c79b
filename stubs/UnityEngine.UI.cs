// Stand-in for Unity's UI (UnityEngine.UI): Text, Image, ScrollRect, and a Button whose listeners are
// kept as a scene file keeps them, a target, a method name and an optional argument.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
        public Font font;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ScrollRect : Component
    {
        public float horizontalNormalizedPosition;
    }

    public class Button : Component, IPointerClickHandler
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable) onClick.Invoke();
        }

        [Serializable]
        public class ButtonClickedEvent
        {
            public List<PersistentCall> calls = new List<PersistentCall>();

            public void AddPersistentListener(Object target, string method, object argument = null) => calls.Add(new PersistentCall { target = target, method = method, argument = argument });

            public void Invoke()
            {
                foreach (PersistentCall call in calls.ToArray())
                {
                    object[] args = call.argument == null ? null : new[] { call.argument };
                    MethodInfo m = call.target.GetType().GetMethods().First(mi => mi.Name == call.method && mi.GetParameters().Length == (args?.Length ?? 0));
                    m.Invoke(call.target, BindingFlags.DoNotWrapExceptions, null, args, null);
                }
            }
        }

        [Serializable]
        public class PersistentCall
        {
            public Object target;
            public string method;
            public object argument;
        }
    }
}
