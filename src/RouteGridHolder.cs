/*
 * The instance property reads and writes one static array, shared by every instance.
 */
using System.Windows.Forms;

public class RouteGridHolder
{
  public static volatile DataGridView[] grids;
  public DataGridView[] route_gridviews {
    get {
      return grids;
    }
    set {
      grids = value;
    }

  }
}
