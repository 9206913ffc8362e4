// Stand-in for the HTML Tidy COM wrapper (TidyCOM.TidyObjectClass), which can't be had here.
// It hands the work on to Debian's tidy program with the options the caller set, in UTF-8 both
// ways, and throws with tidy's errors when tidy cannot mend the input (exit status 2).
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace TidyCOM
{
	public class TidyOptions
	{
		public string Doctype = "auto";
		public bool Clean;
		public bool QuoteAmpersand = true;
		public bool QuoteNbsp = true;
		public bool DropEmptyParas = true;
		// tidy 5 has no drop-font-tags option any more; it keeps font tags unless Clean is set.
		public bool DropFontTags;
		public bool OutputXhtml;
		public bool AddXmlDecl;
	}

	public class TidyObjectClass
	{
		public TidyOptions Options = new TidyOptions();

		static string YesNo(bool value)
		{
			return value ? "yes" : "no";
		}

		public string TidyMemToMem(string input)
		{
			ProcessStartInfo info = new ProcessStartInfo("tidy");
			info.Arguments = "-q --show-warnings no --doctype " + Options.Doctype +
				" --clean " + YesNo(Options.Clean) +
				" --quote-ampersand " + YesNo(Options.QuoteAmpersand) +
				" --quote-nbsp " + YesNo(Options.QuoteNbsp) +
				" --drop-empty-paras " + YesNo(Options.DropEmptyParas) +
				" --output-xhtml " + YesNo(Options.OutputXhtml) +
				" --add-xml-decl " + YesNo(Options.AddXmlDecl);
			info.UseShellExecute = false;
			info.RedirectStandardInput = true;
			info.RedirectStandardOutput = true;
			info.RedirectStandardError = true;
			info.StandardOutputEncoding = Encoding.UTF8;
			info.StandardErrorEncoding = Encoding.UTF8;
			using (Process tidy = Process.Start(info))
			{
				using (StreamWriter writer = new StreamWriter(tidy.StandardInput.BaseStream, new UTF8Encoding(false)))
					writer.Write(input);
				System.Threading.Tasks.Task<string> errors = tidy.StandardError.ReadToEndAsync();
				string output = tidy.StandardOutput.ReadToEnd();
				tidy.WaitForExit();
				if (tidy.ExitCode == 2)
					throw new InvalidOperationException(errors.Result.Trim());
				return output;
			}
		}
	}
}
