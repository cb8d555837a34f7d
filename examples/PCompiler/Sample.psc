Scriptname Sample extends ScriptObject

Struct Point
  int X
  int Y
EndStruct

int Property Count = 3 Auto

int Function Sum(int[] values)
  int total = 0
  int i = 0
  While i < values.Length
    total += values[i]
    i += 1
  EndWhile
  Return total
EndFunction

Event OnInit()
  int[] numbers = new int[Count]
  numbers[0] = 5
  Point p = new Point
  p.X = Sum(numbers)
  Point[] points = new Point[0]
  points.Add(p)
  Count = points.FindStruct("X", 5)
  GotoState("Busy")
EndEvent

State Busy
  Event OnInit()
    Count = 1
  EndEvent
EndState
