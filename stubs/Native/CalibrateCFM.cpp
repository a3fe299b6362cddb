// Stand-in for the native calibration report library CalibrateCFM.dll (outside code, not in the
// sources), built here as a Linux shared object under the same file name. It has the one export
// ReportWrapper looks up, CreateReportPDF, with the argument list ReportWrapper passes, and writes the
// report as a one-page PDF into the current folder: "<name> - <CFM serial> - Ch<channel>.pdf". Where
// the original prompts for a file name and opens the file, this one only writes it and prints its path.
#include <cmath>
#include <cstdarg>
#include <cstdio>
#include <string>
#include <vector>

namespace
{
    const int Readings = 8;
    const char* UnitNames[] = { "lbf", "kgf", "N", "kN", "EU", "mV" };

    std::string Latin1(const char16_t* text)
    {
        std::string s;
        for (; text != nullptr && *text != 0; ++text)
            s += *text < 256 ? static_cast<char>(*text) : '?';
        return s;
    }

    std::string Model(unsigned char mode)
    {
        static const char* names[] = { "CFM 4100", "CFM 4200", "CFM 4103", "CFM 4203", "CFM 2100", "CFM 2103",
                                       "CFM 2203", "CFM 1000" };
        return mode >= 0xC9 && mode <= 0xD0 ? names[mode - 0xC9] : "Unknown";
    }

    std::string Escape(const std::string& s)
    {
        std::string e;
        for (char c : s)
        {
            if (c == '(' || c == ')' || c == '\\')
                e += '\\';
            e += c;
        }
        return e;
    }

    std::string Format(const char* format, ...)
    {
        char buf[512];
        va_list args;
        va_start(args, format);
        vsnprintf(buf, sizeof buf, format, args);
        va_end(args);
        return buf;
    }

    bool WritePdf(const std::string& path, const std::vector<std::string>& lines)
    {
        std::string content = "BT /F1 10 Tf 50 800 Td 14 TL\n";
        for (const std::string& line : lines)
            content += "(" + Escape(line) + ") '\n";
        content += "ET\n";

        std::vector<std::string> objects = {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>",
            Format("<< /Length %zu >>\nstream\n", content.size()) + content + "endstream",
        };
        std::string pdf = "%PDF-1.4\n";
        std::vector<size_t> offsets;
        for (size_t i = 0; i < objects.size(); ++i)
        {
            offsets.push_back(pdf.size());
            pdf += Format("%zu 0 obj\n", i + 1) + objects[i] + "\nendobj\n";
        }
        size_t xref = pdf.size();
        pdf += Format("xref\n0 %zu\n0000000000 65535 f \n", objects.size() + 1);
        for (size_t offset : offsets)
            pdf += Format("%010zu 00000 n \n", offset);
        pdf += Format("trailer\n<< /Size %zu /Root 1 0 R >>\nstartxref\n%zu\n%%%%EOF\n", objects.size() + 1, xref);

        FILE* f = fopen(path.c_str(), "wb");
        if (f == nullptr)
            return false;
        bool ok = fwrite(pdf.data(), 1, pdf.size(), f) == pdf.size();
        return fclose(f) == 0 && ok;
    }
}

extern "C" void CreateReportPDF(const double* valuesCFM, const double* valuesAct, double factor, unsigned char unitId,
    unsigned char unitMode, unsigned char chan, const char16_t* company, const char16_t* name, const char16_t* address,
    const char16_t* cfmSerial, const char16_t* devMake, const char16_t* devModel, const char16_t* devSerial,
    const char16_t* devDateCode, const char16_t* sensorPart, const char16_t* sensorSerial, double calLimit)
{
    const char* unit = unitId < 6 ? UnitNames[unitId] : UnitNames[0];
    std::vector<std::string> lines = {
        Latin1(name), "",
        "Company:            " + Latin1(company),
        "Address:            " + Latin1(address),
        "CFM model:          " + Model(unitMode),
        "CFM serial number:  " + Latin1(cfmSerial),
        Format("Channel:            %d", chan),
        "Sensor part number: " + Latin1(sensorPart),
        "Sensor serial:      " + Latin1(sensorSerial),
        "Reference device:   " + Latin1(devMake) + " " + Latin1(devModel),
        "  serial number:    " + Latin1(devSerial),
        "  date code:        " + Latin1(devDateCode),
        Format("Calibration limit:  +/- %.2f %%", calLimit),
        Format("Units:              %s (%.6g lbf each)", unit, factor), "",
        Format("%-4s %12s %12s %9s  %s", "#", "CFM", "Reference", "Error %", "Result"),
    };
    int count = 0, failed = 0;
    for (int i = 0; i < Readings; ++i)
    {
        if (valuesCFM[i] == 0 && valuesAct[i] == 0)
            continue;
        double error = valuesAct[i] != 0 ? (valuesCFM[i] - valuesAct[i]) / valuesAct[i] * 100 : 100;
        bool pass = std::fabs(error) <= calLimit;
        count++;
        failed += pass ? 0 : 1;
        lines.push_back(Format("%-4d %12.2f %12.2f %9.2f  %s", count, valuesCFM[i], valuesAct[i], error, pass ? "PASS" : "FAIL"));
    }
    lines.push_back("");
    lines.push_back(count == 0 ? "No readings." : failed == 0 ? "Result: PASS, every reading within the limit."
        : Format("Result: FAIL, %d of %d readings outside the limit.", failed, count));

    std::string file = Latin1(name) + " - " + Latin1(cfmSerial) + Format(" - Ch%d.pdf", chan);
    for (char& c : file)
        if (c == '/' || c == '\\')
            c = '-';
    if (WritePdf(file, lines))
        printf("Calibration report written: %s\n", file.c_str());
    fflush(stdout);
}
