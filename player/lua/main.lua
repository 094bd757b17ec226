-- Example entry script: the engine calls Update and OnGUI each frame, C# reports errors to
-- ErrorLog and events to AppearEvent.
GUI = GUI or {}

local style = CsCreateGUIStyle()

function Update()
    CsPrint("frame time " .. CsGetTime())
end

function OnGUI()
    GUI.CSLabelFunc_2(10, 10, 300, 30, "hello from main.lua", style)
end

function ErrorLog(text)
    CsPrint("ErrorLog: " .. text)
end

function AppearEvent(socket, eventType, ...)
    CsPrint("AppearEvent " .. tostring(eventType))
end
