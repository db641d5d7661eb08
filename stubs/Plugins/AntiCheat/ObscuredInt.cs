// Stand-in for CodeStage Anti-Cheat Toolkit: ObscuredInt (CodeStage.AntiCheat.ObscuredTypes).
// Holds its value in the clear (no memory encryption here) and converts to and from int both ways.
// ToInt(bool), ToBoolean() and ToEnum<T>() are the helpers the game scripts call on it.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredInt : IEquatable<ObscuredInt>
	{
		private int m_value;

		private ObscuredInt(int value)
		{
			m_value = value;
		}

		public static implicit operator ObscuredInt(int value)
		{
			return new ObscuredInt(value);
		}

		public static implicit operator int(ObscuredInt value)
		{
			return value.m_value;
		}

		public static int ToInt(bool value)
		{
			return value ? 1 : 0;
		}

		public bool ToBoolean()
		{
			return m_value != 0;
		}

		public T ToEnum<T>()
		{
			return (T)Enum.ToObject(typeof(T), m_value);
		}

		public bool Equals(ObscuredInt other)
		{
			return m_value == other.m_value;
		}

		public override bool Equals(object obj)
		{
			return obj is ObscuredInt && Equals((ObscuredInt)obj);
		}

		public override int GetHashCode()
		{
			return m_value.GetHashCode();
		}

		public override string ToString()
		{
			return m_value.ToString();
		}
	}
}
