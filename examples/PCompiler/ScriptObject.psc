Scriptname ScriptObject Native Hidden

Function GotoState(string asNewState) native

Event OnInit()
EndEvent
