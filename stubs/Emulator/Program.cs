// Stand-in for the phone: the emulator. Starts GeoTag as the phone does and reads a person's
// commands from standard input, one a line (shared/PHONE.md).
return PhoneEmulator.PhoneHost.Run(typeof(GeoTag.App).Assembly, System.Console.In, System.Console.Out);
