// The start: builds the scene and plays the commands typed on standard input, a line each, until its end.
Scene.Build();
for (string line; (line = System.Console.ReadLine()) != null; )
	Scene.Command(line);
