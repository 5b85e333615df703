-- The game's entry script: AppManager runs it once the script runtime has started.
App = {}

function App.OnDestroy()
    print("App.OnDestroy")
end

print("App/Main.lua started")
