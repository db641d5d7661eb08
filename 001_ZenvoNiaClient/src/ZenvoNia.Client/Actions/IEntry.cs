using System;

namespace ZenvoNia.Client
{
    public class ActionData
    {
        public string Name;
        public object Object;

        public ActionData(string name, object obj)
        {
            Name = name;
            Object = obj;
        }
    }
}
