using System;
using System.Collections.Generic;
using System.Windows;

using BRAROZO.ALRITO.Imaging;

namespace BRAROZO.ALRITO.LineDetection
{
  /// <summary>
  /// Finds straight horizontal and vertical strokes in a binary image. A horizontal line is a
  /// stack of black runs on consecutive rows, each at least MinLineLength long and overlapping the
  /// run above; the stack may be at most MaxLineThickness rows thick (thicker stacks are areas,
  /// not lines). Vertical lines are found the same way on the columns.
  /// </summary>
  public class LineDetection
  {
    /// <summary>
    /// A found line as an edge-based box: left/top are the first pixel, right/bottom one past the
    /// last. A horizontal line runs from startPoint (left, top) to endPoint (right - 1, top); a
    /// vertical line runs along its right-most column, from (left + thickness - 1, top) to
    /// (left + thickness - 1, bottom - 1).
    /// </summary>
    public class Line
    {
      public int left;
      public int top;
      public int right;
      public int bottom;
      public int thickness;
      public Point startPoint;
      public Point endPoint;
    }

    private class Run
    {
      public int Start;
      public int End; // one past the last pixel
    }

    private class Stack
    {
      public int First;
      public int Last;
      public int Start;
      public int End;
      public Run LastRun;
    }

    public List<Line> LineSearch(ImageBin image, LineDetectionParameters parameters)
    {
      if (image == null)
      {
        throw new ArgumentNullException("image");
      }
      if (parameters == null)
      {
        throw new ArgumentNullException("parameters");
      }
      List<Line> lines = new List<Line>();
      int minLength = Math.Max(parameters.MinLineLength, 1);
      if (parameters.SearchHorizontalLines)
      {
        foreach (Stack s in FindStacks(image.Height, image.Width, (row, i) => image.IsBlack(i, row), minLength, parameters.MaxLineThickness))
        {
          int thickness = s.Last - s.First + 1;
          lines.Add(new Line
          {
            left = s.Start, top = s.First, right = s.End, bottom = s.Last + 1, thickness = thickness,
            startPoint = new Point(s.Start, s.First), endPoint = new Point(s.End - 1, s.First)
          });
        }
      }
      if (parameters.SearchVerticalLines)
      {
        foreach (Stack s in FindStacks(image.Width, image.Height, (column, i) => image.IsBlack(column, i), minLength, parameters.MaxLineThickness))
        {
          int thickness = s.Last - s.First + 1;
          lines.Add(new Line
          {
            left = s.First, top = s.Start, right = s.Last + 1, bottom = s.End, thickness = thickness,
            startPoint = new Point(s.Last, s.Start), endPoint = new Point(s.Last, s.End - 1)
          });
        }
      }
      return lines;
    }

    /// <summary>
    /// Walks the scan lines (rows or columns) and stacks the long runs of consecutive scan lines
    /// that overlap.
    /// </summary>
    private static List<Stack> FindStacks(int scanCount, int scanLength, Func<int, int, bool> isBlack, int minLength, int maxThickness)
    {
      List<Stack> done = new List<Stack>();
      List<Stack> open = new List<Stack>();
      for (int scan = 0; scan < scanCount; scan++)
      {
        List<Stack> stillOpen = new List<Stack>();
        foreach (Run run in FindRuns(scan, scanLength, isBlack, minLength))
        {
          Stack stack = open.Find(s => s.LastRun.Start < run.End && run.Start < s.LastRun.End);
          if (stack == null)
          {
            stack = new Stack { First = scan, Start = run.Start, End = run.End };
          }
          else
          {
            open.Remove(stack);
            stack.Start = Math.Min(stack.Start, run.Start);
            stack.End = Math.Max(stack.End, run.End);
          }
          stack.Last = scan;
          stack.LastRun = run;
          stillOpen.Add(stack);
        }
        done.AddRange(open);
        open = stillOpen;
      }
      done.AddRange(open);
      return done.FindAll(s => s.Last - s.First + 1 <= maxThickness);
    }

    private static List<Run> FindRuns(int scan, int scanLength, Func<int, int, bool> isBlack, int minLength)
    {
      List<Run> runs = new List<Run>();
      int i = 0;
      while (i < scanLength)
      {
        if (!isBlack(scan, i))
        {
          i++;
          continue;
        }
        int start = i;
        while (i < scanLength && isBlack(scan, i))
        {
          i++;
        }
        if (i - start >= minLength)
        {
          runs.Add(new Run { Start = start, End = i });
        }
      }
      return runs;
    }
  }
}
