Scriptname Bad

Function F()
  int x = "text"
EndFunction
