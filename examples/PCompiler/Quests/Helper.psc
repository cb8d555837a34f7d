Scriptname Quests:Helper extends Sample

int Function Twice(int a) global
  Return a * 2
EndFunction

Event OnInit()
  Count = Twice(Count)
EndEvent
