using System.Collections.Generic;
using Xunit;

/// <summary>The recorded random draws stay inside their bounds, both ends of the int range reachable.</summary>
[Collection("Engine")]
public class MyRangeTests
{
	[Fact]
	public void RandomDrawsStayWithinBoundsAndReachBothIntEnds()
	{
		var seen = new HashSet<int>();
		for (int i = 0; i < 500; i++)
		{
			int n = MyRange.GetRandomInt(1, 3);
			Assert.InRange(n, 1, 3);
			seen.Add(n);
			Assert.InRange(MyRange.GetRandomFloat(0.5f, 1.5f), 0.5f, 1.5f);
		}
		Assert.Equal(new HashSet<int> { 1, 2, 3 }, seen);
	}
}
