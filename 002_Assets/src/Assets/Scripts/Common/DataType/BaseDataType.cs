/// <summary>
/// Callback signatures that return nothing and take no arguments, or int, string or object
/// arguments.
/// </summary>
public delegate void VoidDelegate();
public delegate void IntDelegate(int i);
public delegate void StringDelegate(string arg);
public delegate void ObjectDelegate(object arg1);
public delegate void Int2Delegate(int arg1, int arg2);
public delegate void IntString2Delegate(int arg1, string arg2);
