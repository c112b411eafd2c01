// The program's start: runs the compiled script through Module.
Module.Run(args);
