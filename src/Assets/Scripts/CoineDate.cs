/// <summary>
/// Holds four fixed grids of 0s and 1s: one row of five, two rows of four, two rows of five, and
/// three rows of three.
/// </summary>
public class CoineDate
{
	public int[][][] coinlist = new int[][][] {
		new int[][] { new int[] { 1, 1, 1, 1, 1 } },
		new int[][] { new int[] { 1, 1, 1, 1 }, new int[] { 1, 1, 1, 1 } },
		new int[][] { new int[] { 0, 1, 1, 1, 0 }, new int[] { 1, 0, 0, 0, 1 } },
		new int[][] { new int[] { 0, 1, 0 }, new int[] { 1, 0, 1 }, new int[] { 0, 1, 0 } }
	};
}
