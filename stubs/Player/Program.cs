// The player's start: dotnet run --project stubs/Player -- [--data DIR] [--mode N] [--platform NAME] [--ads finish|skip]
// then one command a line on stdin (see README.md).
using System;
using Player;

string data = "save", platform = "LinuxPlayer";
int mode = 0;
bool adsFinish = true;
for (int i = 0; i + 1 < args.Length; i += 2)
{
    switch (args[i])
    {
        case "--data": data = args[i + 1]; break;
        case "--mode": mode = int.Parse(args[i + 1]); break;
        case "--platform": platform = args[i + 1]; break;
        case "--ads": adsFinish = args[i + 1] != "skip"; break;
        default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
    }
}
var session = new Session(data, mode, platform, adsFinish);
string line;
while (!session.Ended && (line = Console.ReadLine()) != null)
{
    if (line.Trim() == "quit") break;
    session.Run(line);
}
return 0;
