/*
 * Fixed ids for the eight distribution list columns, numbered 1 to 8.
 */
namespace NORSALIO.Outlook.MyDistrib.Sorting {
  /// <summary>
  /// Contains id's of the columns displayed on the distributions folder
  /// </summary>
  public class DistributionListViewColumnIds {
    /// <summary>
    /// Builds a new array in id order on every get, so callers can change the returned array
    /// without affecting others.
    /// </summary>
    public static int[] Columns {
      get {
        return new int[] { COLLECTED_IDX, MODIFIED_IDX, LOCKED_IDX, 
          TO_IDX, SUBJECT_IDX, SENT_IDX, EXPIRED_IDX, EXPIRES_IDX };
      }
    }

    public const int COLLECTED_IDX = 1;
    public const int MODIFIED_IDX = 2;
    public const int LOCKED_IDX = 3;
    public const int TO_IDX = 4;
    public const int SUBJECT_IDX = 5;
    public const int SENT_IDX = 6;
    public const int EXPIRED_IDX = 7;
    public const int EXPIRES_IDX = 8;
  }
}
