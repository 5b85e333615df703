-- Runs first, before any other script: the globals every script may use.
Global = {}
