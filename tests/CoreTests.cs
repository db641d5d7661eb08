using UnityEngine;
using Xunit;

public class CoreTests : System.IDisposable
{
	public void Dispose()
	{
		Engine.Reset();
	}

	class CoreTestData
	{
	}

	class CoreTestManager : MonoSingleton<CoreTestManager>
	{
		public int m_awakeCount;

		protected override void OnAwake()
		{
			m_awakeCount++;
		}
	}

	[Fact]
	public void Singleton_MakesOneInstanceOnFirstUse()
	{
		Assert.Null(Singleton<CoreTestData>.Instance_noneCreate);
		CoreTestData first = Singleton<CoreTestData>.Instance;
		Assert.NotNull(first);
		Assert.Same(first, Singleton<CoreTestData>.Instance);
		Assert.Same(first, Singleton<CoreTestData>.GetInstance());
		Assert.Same(first, Singleton<CoreTestData>.Instance_noneCreate);
	}

	[Fact]
	public void MonoSingleton_CreatesItsObjectOnceAndAwakesIt()
	{
		Assert.Null(MonoSingleton<CoreTestManager>.Instance_noneCreate);
		CoreTestManager manager = MonoSingleton<CoreTestManager>.Instance;
		Assert.NotNull(manager);
		Assert.Equal("CoreTestManager", manager.gameObject.name);
		Assert.Equal(1, manager.m_awakeCount);
		Assert.Same(manager, CoreTestManager.Instance);
		Assert.Same(manager, CoreTestManager.Instance_noneCreate);
		Assert.Same(manager, Object.FindObjectOfType(typeof(CoreTestManager)));
	}

	[Fact]
	public void PatternAttr_LongNotesFindTheirNeighboursOnTheSameSide()
	{
		Assert.Equal(CommonDefine.PatternEventType.Default, CommonDefine.PatternAttrToEventType(0));
		Assert.Equal(CommonDefine.PatternEventType.LongMiddle, CommonDefine.PatternAttrToEventType(21));
		Assert.Equal(CommonDefine.LongNonteSide.None, CommonDefine.GetLongNoteSide(1));
		Assert.Equal(1, (int)CommonDefine.GetLongNoteSide(22));
		Assert.Equal(new[] { 20, 21 }, System.Array.ConvertAll(CommonDefine.GetPrevAttr(22), a => (int)a));
		Assert.Equal(new[] { 11, 12 }, System.Array.ConvertAll(CommonDefine.GetNextAttr(10), a => (int)a));
	}
}
