#!/usr/bin/env python3
"""Rewrites the lists of what is not in the build yet (NotInBuild.props beside the program's project
and beside the test project): builds with nothing left out, leaves out each file that has an error,
and builds again until the rest compiles. The program's project comes first, then the tests.
Only the numbered parts' and stubs/ files are left out: an error elsewhere (UnitTests/) stops it.

Usage, from inside the checkout: python3 .ci/not-in-build.py
A file comes in once it compiles; run this again after adding what a part was missing.
"""
import collections, json, os, re, subprocess, sys

TOP = subprocess.run(['git', 'rev-parse', '--show-toplevel'], capture_output=True, text=True, check=True).stdout.strip()
PROJECTS = ['053_VELRITIXMainLauncher/src/VELRITIX.Main.Launcher.csproj', 'UnitTests/VELRITIX.UnitTests.csproj']
MAIN = '053_VELRITIXMainLauncher/src/Program.cs'
ERROR = re.compile(r'^(/[^(]+\.cs)\(\d+,\d+\): error (CS\d+)')


def compiled(proj):
    out = subprocess.run(['dotnet', 'msbuild', proj, '-p:AllParts=true', '-getItem:Compile'],
                         capture_output=True, text=True, check=True).stdout
    return {os.path.relpath(i['FullPath'], TOP) for i in json.loads(out)['Items']['Compile']}


def write(props, left_out, every):
    parts = collections.defaultdict(set)
    for f in every:
        parts[f.split('/')[0]].add(f)
    lines = ['<Project>',
             '  <!-- What is not in the build yet, written by .ci/not-in-build.py: whole parts, then files.',
             '       `dotnet build -p:AllParts=true` builds with this list ignored. -->',
             '  <ItemGroup>']
    whole = sorted(p for p, files in parts.items() if files <= left_out)
    lines += [f'    <Compile Remove="$(PartsRoot){p}/**" />' for p in whole]
    lines += [f'    <Compile Remove="$(PartsRoot){f}" />' for f in sorted(left_out) if f.split('/')[0] not in whole]
    lines += ['  </ItemGroup>']
    if MAIN in left_out:
        lines += ['  <!-- Without Program.cs there is no Main: the project builds as a library until it compiles. -->',
                  '  <PropertyGroup>', '    <OutputType>Library</OutputType>', '    <StartupObject />', '  </PropertyGroup>']
    lines += ['</Project>', '']
    with open(props, 'w') as fh:
        fh.write('\n'.join(lines))


def fixpoint(proj):
    props = os.path.join(os.path.dirname(proj), 'NotInBuild.props')
    every = compiled(proj)
    left_out = set()
    for round_ in range(1, 100):
        write(props, left_out, every)
        run = subprocess.run(['dotnet', 'build', proj, '-v:q', '-clp:NoSummary', '-nologo'], capture_output=True, text=True)
        bad, other = set(), set()
        for line in run.stdout.splitlines():
            m = ERROR.match(line.strip())
            path = m and os.path.relpath(m.group(1), TOP)
            if path and re.match(r'\d{3}_|stubs/', path) and path in every:
                bad.add(path)
            elif 'error CS1555' in line or 'error CS5001' in line:
                bad.add(MAIN)
            elif ': error ' in line:
                other.add(line.strip())
        print(f'{proj} round {round_}: {len(bad)} files with errors, {len(every - left_out - bad)} of {len(every)} in', flush=True)
        if other:
            print('\n'.join(sorted(other)[:20]))
            return False
        if not bad:
            return run.returncode == 0
        left_out |= bad
    return False


if __name__ == '__main__':
    os.chdir(TOP)
    sys.exit(0 if all(fixpoint(p) for p in PROJECTS) else 1)
