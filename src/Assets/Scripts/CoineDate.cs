public class CoineDate
{
	public int[][][] coinlist = new int[4][][] {
		new int[1][] { new int[5] { 1, 1, 1, 1, 1 } },
		new int[2][] { new int[4] { 1, 1, 1, 1 }, new int[4] { 1, 1, 1, 1 } },
		new int[2][] { new int[5] { 0, 1, 1, 1, 0 }, new int[5] { 1, 0, 0, 0, 1 } },
		new int[3][] { new int[3] { 0, 1, 0 }, new int[3] { 1, 0, 1 }, new int[3] { 0, 1, 0 } }
	};
}
