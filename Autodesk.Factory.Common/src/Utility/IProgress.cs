/*
 * Progress reporting contract: set a range, move by position or by step, show a message, reset or
 * stop.
 */
namespace Autodesk.Factory.Common.Utility
{
   public interface IProgress
   {
      void SetRange(int start, int stop);
      void SetPos(int pos);
      void StepIt();
      bool Stop(bool forceOperation);
      void Reset();
      string Message { get; set; }
   }
}
