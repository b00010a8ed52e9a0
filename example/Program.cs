// The start: the game on the stand-in engine, one command a line on standard input (see README.md).
using System;

var host = new Host(Console.Out);
string line;
while ((line = Console.ReadLine()) != null && host.Run(line))
{
}
