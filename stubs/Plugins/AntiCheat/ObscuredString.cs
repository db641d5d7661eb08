// Stand-in for CodeStage Anti-Cheat Toolkit: ObscuredString (CodeStage.AntiCheat.ObscuredTypes).
// Holds its string in the clear and converts to and from string both ways; == compares the text.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public sealed class ObscuredString : IEquatable<ObscuredString>
	{
		private readonly string m_value;

		private ObscuredString(string value)
		{
			m_value = value;
		}

		public static implicit operator ObscuredString(string value)
		{
			return value == null ? null : new ObscuredString(value);
		}

		public static implicit operator string(ObscuredString value)
		{
			return (object)value == null ? null : value.m_value;
		}

		public static bool operator ==(ObscuredString a, ObscuredString b)
		{
			return (string)a == (string)b;
		}

		public static bool operator !=(ObscuredString a, ObscuredString b)
		{
			return (string)a != (string)b;
		}

		public bool Equals(ObscuredString other)
		{
			return this == other;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as ObscuredString);
		}

		public override int GetHashCode()
		{
			return m_value.GetHashCode();
		}

		public override string ToString()
		{
			return m_value;
		}
	}
}
