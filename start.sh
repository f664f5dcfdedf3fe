#!/usr/bin/env bash
# Builds the host (CeweMC) and every plug-in in CeweMC.sln, lays out the program in run/ConfigViewMC/ as its
# installer would, registers the plug-ins in the user's Config.xml and starts the program under Mono, without
# arguments (the licence then comes from CeweMC.exe.config). Arguments are passed on to `dotnet build`.
# Needs a display: on a machine without one, run `xvfb-run -a ./start.sh`.
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
app=$root/run/ConfigViewMC
export MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
# The plug-ins expand %userprofile%; Mono looks environment variables up case-sensitively.
export userprofile="${userprofile:-$HOME}"

# Plug-in projects: the solution's parts (not tests or stand-ins) with a MainFrame; checked by reflection below.
candidates=()
while read -r project; do
  [ "$project" = CeweMC/CeweMC.csproj ] && continue
  grep -rqsE --include='*.cs' 'class MainFrame\b' "$(dirname "$project")" && candidates+=("$project")
done < <(grep -oE '"[^"]+\.csproj"' CeweMC.sln | tr -d '"' | tr '\\' '/' | grep -vE '^(tests|stubs)/')

echo "Building the host..."
# A second try shows the errors (and gets past a file that a build running beside this one held).
dotnet build CeweMC/CeweMC.csproj -v q -nologo "$@" >/dev/null || dotnet build CeweMC/CeweMC.csproj -v q -nologo "$@" || exit 1

rm -rf "$app"
mkdir -p "$app"
plugins=()
for project in "${candidates[@]}"; do
  name=$(sed -n 's:.*<AssemblyName>\(.*\)</AssemblyName>.*:\1:p' "$project")
  out=$(dirname "$project")/bin/Debug
  echo "Building $name..."
  if ! { dotnet build "$project" -v q -nologo "$@" >/dev/null || dotnet build "$project" -v q -nologo "$@" >/dev/null; }; then
    echo "  $name does not build: left out"
    continue
  fi
  # Its dependencies and data files beside the program; its own folder holds the plug-in and its data files.
  cp -r "$out"/. "$app"/
  mkdir -p "$app/$name"
  (cd "$out" && find . -type f ! -name '*.dll' ! -name '*.pdb' ! -name '*.exe' ! -name '*.config' -exec cp --parents {} "$app/$name"/ \;)
  cp "$out/$name.dll" "$app/$name"/
  plugins+=("$app/$name/$name.dll")
done
cp -r CeweMC/bin/Debug/. "$app"/
# The splash picture is opened as "<program folder>\Branding\<file>", which Mono's image loader does not map
# (MONO_IOMAP covers file and folder calls, not GDI+): under Mono that names a file beside the program folder.
for picture in "$app"/Branding/*.jpg; do
  cp "$picture" "$root/run/ConfigViewMC\\Branding\\$(basename "$picture")"
done
# Liberty 150's display-images PDF opens its pictures in "<program folder's parent>\LibertyMeters\Images\DisplayImages\",
# where the installer puts them.
if [ -d "$app/LibertyMeters/Images/DisplayImages" ]; then
  rm -rf "$root/run/LibertyMeters"
  mkdir -p "$root/run/LibertyMeters"
  cp -r "$app/LibertyMeters/Images" "$root/run/LibertyMeters"/
fi
# The DLMS meters' scaling check reads its commissioning files from "<program folder's parent>\IxraRen\Common\",
# where the installer puts them.
if [ -d "$app/IxraRen/Common" ]; then
  rm -rf "$root/run/IxraRen"
  mkdir -p "$root/run/IxraRen"
  cp -r "$app/IxraRen/Common" "$root/run/IxraRen"/
fi

# The installer's part: one Plug-In per plug-in in the user Config.xml of CommonApplicationData (Mono: /usr/share),
# added once; an entry already there keeps its state and gets the plug-in's current location.
userConfig=/usr/share/My\ Entity/Config\ View/Config.xml
mkdir -p "$(dirname "$userConfig")" 2>/dev/null && [ -w "$(dirname "$userConfig")" ] ||
  { echo "Cannot write $(dirname "$userConfig") (the program's data folder under Mono): run as a user who can."; exit 1; }
cat > "$root/run/Register.cs" <<'EOF'
using System;
using System.IO;
using System.Reflection;
using System.Xml;

// Register <program folder> <user Config.xml> <installed list> <plug-in dll>...
class Register
{
    static void Main(string[] args)
    {
        string app = args[0], userConfig = args[1], installedList = args[2];
        // The plug-ins' dependencies are beside the program, as when the program loads them.
        AppDomain.CurrentDomain.AssemblyResolve += delegate(object sender, ResolveEventArgs e)
        {
            string file = Path.Combine(app, new AssemblyName(e.Name).Name + ".dll");
            return File.Exists(file) ? Assembly.LoadFrom(file) : null;
        };
        Type plugInBase = Assembly.LoadFrom(Path.Combine(app, "JalnoDor.dll")).GetType("JalnoDor.CeweMCPlugIn");
        string version = AssemblyName.GetAssemblyName(Path.Combine(app, "CeweMC.exe")).Version.ToString();
        XmlDocument exeConfig = new XmlDocument();
        exeConfig.Load(Path.Combine(app, "CeweMC.exe.config"));
        XmlNode brandSetting = exeConfig.SelectSingleNode("//appSettings/add[@key='Brand']/@value");
        string brand = brandSetting == null ? "" : brandSetting.Value.ToUpper();
        XmlDocument products = new XmlDocument();
        products.Load(Path.Combine(app, "SupportedProducts.xml"));
        XmlDocument config = new XmlDocument();
        if (File.Exists(userConfig))
            config.Load(userConfig);
        else
            config.LoadXml("<ConfigViewMC Version=\"" + version + "\"><Configuration><Language>en-GB</Language><Plug-Ins /></Configuration></ConfigViewMC>");
        string installed = File.Exists(userConfig) && File.Exists(installedList) ? File.ReadAllText(installedList) : "";
        XmlNode plugInsNode = config.SelectSingleNode("/ConfigViewMC/Configuration/Plug-Ins");
        XmlNode firstKept = plugInsNode.FirstChild;
        for (int i = 3; i < args.Length; i++)
        {
            Assembly assembly = Assembly.LoadFrom(args[i]);
            string name = assembly.GetName().Name;
            Type mainFrame = assembly.GetType(name + ".MainFrame");
            if (mainFrame == null || !plugInBase.IsAssignableFrom(mainFrame))
                continue;
            // One entry per product of the plug-in, as the installer of each product would add it; the PT products
            // go by brand, as Add product offers them.
            foreach (XmlNode product in products.SelectNodes("/SupportedProducts/Product[@Name='" + name + "']"))
            {
                string group = product.Attributes["Description"].Value;
                if ((brand == "CEWE" && group == "PT1/ PT3") || (brand == "SECURE" && group == "DPT100/ DPT300"))
                    continue;
                XmlElement entry = (XmlElement)plugInsNode.SelectSingleNode("Plug-In[@Name='" + name + ".MainFrame' and @ProductGroup='" + group + "']");
                // The host leaves these products out of Config.xml at exit (it adds them when their launcher starts it):
                // they are added again at every start, ahead of the kept entries, so Liberty 150 stays after them as
                // on the first start.
                string upper = group.ToUpper();
                bool notKept = upper == "PROMETER 100" || upper.StartsWith("APEX ") || upper == "PROQ 100" || upper.Contains("SUMMATOR");
                if (entry == null && installed.Contains("|" + name + "/" + group + "|") && !notKept)
                    continue;
                if (entry == null)
                {
                    entry = config.CreateElement("Plug-In");
                    entry.SetAttribute("Location", "");
                    entry.SetAttribute("Name", name + ".MainFrame");
                    entry.SetAttribute("Version", assembly.GetName().Version.ToString());
                    entry.SetAttribute("ProductGroup", group);
                    plugInsNode.InsertBefore(entry, notKept ? firstKept : null);
                    if (!installed.Contains("|" + name + "/" + group + "|"))
                        installed += "|" + name + "/" + group + "|";
                    Console.WriteLine("Registered " + name + " (" + group + ")");
                }
                entry.SetAttribute("Location", args[i]);
            }
        }
        config.Save(userConfig);
        File.WriteAllText(installedList, installed);
    }
}
EOF
mcs -nologo -out:"$root/run/Register.exe" "$root/run/Register.cs"
mono "$root/run/Register.exe" "$app" "$userConfig" "$root/run/installed-plugins" "${plugins[@]}"

cd "$app"
exec mono CeweMC.exe
