// Stand-in for the FANUC FOCAS2 library (FWLIB64.dll) and the CNC behind it, for runs on this
// machine. It is written from the P/Invoke declarations of 103_ObnotecTISISMachineBackendWrappe
// (entry points, argument types, marshalled layouts) and from how 016 calls them; it is not the
// vendor library. The "CNC" is held in memory: parameters, diagnostics, PMC areas, macro
// variables, tool offsets, SRAM, programs, MDI buffer, clock and status. Every function answers
// a FOCAS return code (EW_OK = 0, EW_NUMBER = 3, EW_HANDLE = -8, EW_SOCKET = -16, ...).
//
// Settings (environment): FOCAS_STUB_HOST (default 127.0.0.1) and FOCAS_STUB_PORT (default 8193)
// are the address the CNC answers on; any other address gives EW_SOCKET. HSSB (local) connections
// give EW_HSSB: there is no HSSB board.
//
// Build: make -C stubs/FocasCnc   (see Makefile)

#include <cstdint>
#include <cstring>
#include <cmath>
#include <cstdlib>
#include <ctime>
#include <map>
#include <set>
#include <string>
#include <vector>
#include <mutex>
#include <tuple>

#define EXPORT extern "C" __attribute__((visibility("default")))

namespace {

// ---- return codes ------------------------------------------------------------------------
const int16_t EW_OK = 0, EW_FUNC = 1, EW_LENGTH = 2, EW_NUMBER = 3, EW_ATTRIB = 4, EW_DATA = 5,
              EW_NOOPT = 6, EW_PATH = 11, EW_HSSB = -9, EW_HANDLE = -8, EW_SOCKET = -16;

const int AXES = 3;       // controlled axes per path
const int PATHS = 2;      // paths
const int SPINDLES = 2;   // spindles per path
const int TOOLS = 64;     // tool offset numbers 1..64
const int OFS_TYPES = 34; // offset types 0..33
const int SRAM_SIZE = 65536;

std::mutex g_lock;

struct Handle { int16_t path = 1; int16_t pmcUnit = 1; };
std::map<uint16_t, Handle> g_handles;
uint16_t g_nextHandle = 10;

// ---- parameters and diagnostics -----------------------------------------------------------
// kind: 1 byte (also read as bits), 2 word, 4 long, 8 real (value scaled by 10^dec)
struct Def { int kind; bool axis; bool readOnly; };
std::map<int, Def> g_paramDefs = {
    {0, {1, false, false}}, {20, {1, false, false}}, {1020, {1, true, false}}, {1320, {4, true, false}},
    {1420, {4, true, false}}, {1430, {8, true, false}}, {1825, {2, true, false}}, {3202, {1, false, false}},
    {5001, {1, false, false}}, {6711, {4, false, false}}, {8130, {1, false, true}}};
std::map<int, Def> g_diagDefs = {
    {0, {1, false, true}}, {300, {4, true, true}}, {301, {4, true, true}}, {310, {2, true, true}},
    {411, {2, true, true}}, {1000, {1, false, true}}, {4901, {8, false, true}}};

struct Value { int64_t v = 0; int32_t dec = 0; };
std::map<std::tuple<int, int>, Value> g_params;  // (number, axis 0..AXES)
std::map<std::tuple<int, int>, Value> g_diags;

// ---- PMC ------------------------------------------------------------------------------------
// area codes G F Y X A R T K C D M N E Z = 0..13
const int PMC_AREAS = 14;
const int g_pmcSize[PMC_AREAS] = {10000, 10000, 1000, 1000, 1000, 8000, 500, 1000, 400, 10000, 1000, 1000, 10000, 100};
std::map<int, std::vector<std::vector<uint8_t>>> g_pmc;  // unit -> areas
std::map<int, int16_t> g_timerPrecision;
struct CntlGroup { uint8_t tbl_prm = 0, data_type = 0; uint16_t data_size = 0, data_dsp = 0; };
std::vector<CntlGroup> g_cntl;

// ---- macros, offsets, SRAM ------------------------------------------------------------------
std::map<int, double> g_macros;
std::map<std::tuple<int, int, int>, int32_t> g_offsets;  // (path, number, type)
std::vector<uint8_t> g_sram(SRAM_SIZE, 0);

// ---- programs and MDI -------------------------------------------------------------------------
struct PathPrograms { std::map<std::string, std::string> programs; std::string main; };
PathPrograms g_prog[PATHS + 1];
std::string g_download;   // data received since cnc_dwnstart4
std::string g_downloadFolder;
bool g_downloading = false;
std::string g_upload;     // data left to send by cnc_upload4
bool g_uploading = false;
int16_t g_errNo = 0, g_errDtno = 0;
std::string g_mdi[PATHS + 1];
int32_t g_mdiState[PATHS + 1] = {0};
long g_clockOffset = 0;   // seconds added to the system clock by cnc_wrtimer

int32_t g_positions[PATHS + 1][4][AXES];  // kind: 0 absolute, 1 machine, 2 relative, 3 distance

bool g_init = false;

void init() {
    if (g_init) return;
    g_init = true;
    for (auto &d : g_paramDefs) {
        for (int a = 0; a <= (d.second.axis ? AXES : 0); a++) {
            if (d.second.axis && a == 0) continue;
            Value v;
            switch (d.first) {
                case 20: v.v = 4; break;
                case 1020: v.v = 87 + a; break;  // X, Y, Z
                case 1320: v.v = 999999; break;
                case 1420: v.v = 30000; break;
                case 1430: v.v = 120005; v.dec = 1; break;
                case 1825: v.v = 3000; break;
                case 8130: v.v = AXES; break;
            }
            g_params[{d.first, a}] = v;
        }
    }
    for (auto &d : g_diagDefs) {
        for (int a = 0; a <= (d.second.axis ? AXES : 0); a++) {
            if (d.second.axis && a == 0) continue;
            Value v;
            if (d.first == 411) v.v = 10 * a;
            if (d.first == 4901) { v.v = 2505; v.dec = 2; }
            g_diags[{d.first, a}] = v;
        }
    }
    for (int p = 1; p <= PATHS; p++) {
        for (int k = 0; k < 4; k++)
            for (int a = 0; a < AXES; a++) g_positions[p][k][a] = (k == 3) ? 0 : (a + 1) * 1000 * p;
        g_prog[p].programs["O0001"] = "\nO0001(MAIN)\nG0X0Z0\nM30\n%";
        g_prog[p].main = "O0001";
    }
    g_cntl.resize(4);
}

std::vector<std::vector<uint8_t>> &pmcUnit(int unit) {
    auto it = g_pmc.find(unit);
    if (it == g_pmc.end()) {
        std::vector<std::vector<uint8_t>> areas(PMC_AREAS);
        for (int i = 0; i < PMC_AREAS; i++) areas[i].assign(g_pmcSize[i], 0);
        it = g_pmc.emplace(unit, std::move(areas)).first;
    }
    return it->second;
}

Handle *handle(uint16_t h) {
    init();
    auto it = g_handles.find(h);
    return it == g_handles.end() ? nullptr : &it->second;
}

template <typename T> void put(void *base, size_t offset, T value) { std::memcpy((char *)base + offset, &value, sizeof(T)); }
template <typename T> T get(const void *base, size_t offset) { T v; std::memcpy(&v, (const char *)base + offset, sizeof(T)); return v; }

void putText(void *base, size_t offset, size_t size, const std::string &text) {
    std::memset((char *)base + offset, 0, size);
    std::memcpy((char *)base + offset, text.data(), std::min(size - 1, text.size()));
}

// Writes one parameter/diagnostic value of the given kind at offset, returns the bytes used.
size_t putValue(void *buf, size_t offset, int kind, const Value &v) {
    switch (kind) {
        case 1: put<int8_t>(buf, offset, (int8_t)v.v); return 1;
        case 2: put<int16_t>(buf, offset, (int16_t)v.v); return 2;
        case 4: put<int32_t>(buf, offset, (int32_t)v.v); return 4;
        default: put<int32_t>(buf, offset, (int32_t)v.v); put<int32_t>(buf, offset + 4, v.dec); return 8;
    }
}

Value getValue(const void *buf, size_t offset, int kind) {
    Value v;
    switch (kind) {
        case 1: v.v = get<int8_t>(buf, offset); break;
        case 2: v.v = get<int16_t>(buf, offset); break;
        case 4: v.v = get<int32_t>(buf, offset); break;
        default: v.v = get<int32_t>(buf, offset); v.dec = get<int32_t>(buf, offset + 4); break;
    }
    return v;
}

// Reads a parameter or diagnostic block: datano, type (axis), values.
int16_t readTable(std::map<int, Def> &defs, std::map<std::tuple<int, int>, Value> &values,
                  int16_t number, int16_t axis, int16_t length, void *buf) {
    auto d = defs.find(number);
    if (d == defs.end()) return EW_NUMBER;
    int count = 1, first = 0;
    if (d->second.axis) {
        if (axis == -1) { count = AXES; first = 1; }
        else if (axis >= 1 && axis <= AXES) first = axis;
        else return EW_ATTRIB;
    } else if (axis != 0) return EW_ATTRIB;
    int size = d->second.kind;
    if (length < 4 + size * count) return EW_LENGTH;
    put<int16_t>(buf, 0, number);
    put<int16_t>(buf, 2, axis);
    size_t off = 4;
    for (int i = 0; i < count; i++) off += putValue(buf, off, size, values[{number, first + i}]);
    return EW_OK;
}

int macroValid(int n) { return (n >= 1 && n <= 33) || (n >= 100 && n <= 999) || (n >= 10000 && n <= 19999); }

void splitDecimal(double value, int32_t &mcr, int16_t &dec) {
    for (dec = 0; dec < 8; dec++) {
        double scaled = value * std::pow(10.0, dec);
        if (std::fabs(scaled) > 2e9) break;
        if (std::fabs(scaled - std::round(scaled)) < 1e-6) { mcr = (int32_t)std::llround(scaled); return; }
    }
    if (dec > 0) dec--;
    mcr = (int32_t)std::llround(value * std::pow(10.0, dec));
}

std::string programName(const std::string &content) {
    size_t i = content.find_first_not_of("\r\n% ");
    if (i == std::string::npos) return "";
    if (content[i] == 'O') {
        size_t j = i + 1;
        while (j < content.size() && isdigit((unsigned char)content[j])) j++;
        if (j == i + 1) return "";
        int number = std::atoi(content.substr(i + 1, j - i - 1).c_str());
        char name[16];
        std::snprintf(name, sizeof(name), "O%04d", number);
        return name;
    }
    if (content[i] == '<') {
        size_t j = content.find('>', i);
        return j == std::string::npos ? "" : content.substr(i + 1, j - i - 1);
    }
    return "";
}

void clockNow(struct tm &out) {
    time_t now = time(nullptr) + g_clockOffset;
    localtime_r(&now, &out);
}

}  // namespace

// ==== handles and paths =======================================================================
EXPORT int16_t cnc_allclibhndl3(const char *ip, uint16_t port, int32_t timeout, uint16_t *h) {
    std::lock_guard<std::mutex> lock(g_lock);
    init();
    const char *host = getenv("FOCAS_STUB_HOST");
    const char *portText = getenv("FOCAS_STUB_PORT");
    std::string expected = host ? host : "127.0.0.1";
    int expectedPort = portText ? atoi(portText) : 8193;
    std::string given = ip ? ip : "";
    bool sameHost = given == expected || (given == "localhost" && expected == "127.0.0.1");
    if (!sameHost || port != expectedPort) { *h = 0; return EW_SOCKET; }
    *h = g_nextHandle++;
    g_handles[*h] = Handle();
    return EW_OK;
}

EXPORT int16_t cnc_allclibhndl(uint16_t *h) { *h = 0; return EW_HSSB; }
EXPORT int16_t cnc_allclibhndl2(int32_t node, uint16_t *h) { *h = 0; return EW_HSSB; }

EXPORT int16_t cnc_freelibhndl(uint16_t h) {
    std::lock_guard<std::mutex> lock(g_lock);
    return g_handles.erase(h) ? EW_OK : EW_HANDLE;
}

EXPORT int16_t cnc_setpath(uint16_t h, int16_t path) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    if (path < 1 || path > PATHS) return EW_PATH;
    hd->path = path;
    return EW_OK;
}

EXPORT int16_t cnc_getpath(uint16_t h, int16_t *path, int16_t *max) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    *path = hd->path;
    *max = PATHS;
    return EW_OK;
}

EXPORT int16_t pmc_setpmccnf(uint16_t h, int16_t unit) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    // units 1 to 3, the DCS PMC (9), and 17 for the first PMC
    if (!(unit >= 1 && unit <= 3) && unit != 9 && unit != 17) return EW_NUMBER;
    hd->pmcUnit = unit == 17 ? 1 : unit;
    return EW_OK;
}

// ==== system information ======================================================================
EXPORT int16_t cnc_sysinfo(uint16_t h, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    std::memset(buf, 0, 18);
    put<int16_t>(buf, 0, 0);
    put<int16_t>(buf, 2, 32);
    std::memcpy((char *)buf + 4, "31", 2);
    std::memcpy((char *)buf + 6, " T", 2);
    std::memcpy((char *)buf + 8, "G421", 4);
    std::memcpy((char *)buf + 12, "24.0", 4);
    std::memcpy((char *)buf + 16, "03", 2);
    return EW_OK;
}

EXPORT int16_t cnc_sysinfo_ex(uint16_t h, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    int16_t v[10] = {32, 8, 10, 1, AXES * PATHS, AXES * PATHS, SPINDLES * PATHS, PATHS, 1, 0};
    std::memcpy(buf, v, sizeof(v));
    return EW_OK;
}

EXPORT int16_t cnc_sysinfo_s3(uint16_t h, int16_t length, int16_t *data, int16_t *type, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    std::memset(buf, 0, 48);
    put<int16_t>(buf, 0, 0);
    put<int16_t>(buf, 2, 1);
    std::memcpy((char *)buf + 4, "G421", 4);
    std::memcpy((char *)buf + 8, "24.0", 4);
    *data = 1;
    return EW_OK;
}

EXPORT int16_t cnc_rdsyshard(uint16_t h, int16_t top, int16_t *num, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    std::memset(buf, 0, 80);
    if (top != 0) { *num = 0; return EW_OK; }
    put<uint32_t>(buf, 0, 0x00051234);   // id1
    put<int16_t>(buf, 10, 13100);        // hard_id
    *num = 1;
    return EW_OK;
}

EXPORT int16_t cnc_rdcncid(uint16_t h, uint32_t *ids) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    ids[0] = 0x0A0B0C0D; ids[1] = 0x00004321; ids[2] = 0x00000001; ids[3] = 0;
    return EW_OK;
}

EXPORT int16_t cnc_getexaxisname(uint16_t h, int16_t kind, int16_t *num, char *names) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    int n = std::min<int>(*num, AXES);
    for (int a = 0; a < n; a++) { std::memset(names + 4 * a, 0, 4); names[4 * a] = (char)('X' + a); }
    *num = (int16_t)n;
    return EW_OK;
}

EXPORT int16_t cnc_getpartpathinf(uint16_t h, int16_t *num) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    *num = AXES;
    return EW_OK;
}

// Only the first element of each array is written: the callers pass one-element arrays.
EXPORT int16_t cnc_getfigure(uint16_t h, int16_t type, int16_t *num, int16_t *inprec, int16_t *outprec) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    if (type < 0 || type > 2) return EW_ATTRIB;
    *num = AXES;
    inprec[0] = 3;
    outprec[0] = 3;
    return EW_OK;
}

EXPORT int16_t cnc_rdtlinfo(uint16_t h, int16_t *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    buf[0] = 0; buf[1] = TOOLS; buf[2] = 1;
    return EW_OK;
}

EXPORT int16_t cnc_statinfo(uint16_t h, int16_t *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    std::memset(buf, 0, 18);
    buf[2] = 1;                                   // aut: memory
    buf[3] = g_mdiState[hd->path] ? 3 : 0;        // run
    return EW_OK;
}

EXPORT int16_t cnc_rdtimer(uint16_t h, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    int16_t type = get<int16_t>(buf, 0);
    struct tm t;
    clockNow(t);
    if (type == 0) { put<int16_t>(buf, 4, t.tm_year + 1900); put<int16_t>(buf, 6, t.tm_mon + 1); put<int16_t>(buf, 8, t.tm_mday); }
    else if (type == 1) { put<int16_t>(buf, 4, t.tm_hour); put<int16_t>(buf, 6, t.tm_min); put<int16_t>(buf, 8, t.tm_sec); }
    else return EW_ATTRIB;
    return EW_OK;
}

EXPORT int16_t cnc_wrtimer(uint16_t h, const void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    int16_t type = get<int16_t>(buf, 0);
    int16_t a = get<int16_t>(buf, 4), b = get<int16_t>(buf, 6), c = get<int16_t>(buf, 8);
    struct tm t;
    clockNow(t);
    if (type == 0) {
        if (b < 1 || b > 12 || c < 1 || c > 31) return EW_DATA;
        t.tm_year = a - 1900; t.tm_mon = b - 1; t.tm_mday = c;
    } else if (type == 1) {
        if (a < 0 || a > 23 || b < 0 || b > 59 || c < 0 || c > 59) return EW_DATA;
        t.tm_hour = a; t.tm_min = b; t.tm_sec = c;
    } else return EW_ATTRIB;
    t.tm_isdst = -1;
    g_clockOffset += (long)(mktime(&t) - (time(nullptr) + g_clockOffset));
    return EW_OK;
}

// ==== parameters and diagnostics ===============================================================
EXPORT int16_t cnc_rdparam(uint16_t h, int16_t number, int16_t axis, int16_t length, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    return readTable(g_paramDefs, g_params, number, axis, length, buf);
}

EXPORT int16_t cnc_wrparam(uint16_t h, int16_t length, const void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    int16_t number = get<int16_t>(buf, 0), axis = get<int16_t>(buf, 2);
    auto d = g_paramDefs.find(number);
    if (d == g_paramDefs.end()) return EW_NUMBER;
    if (d->second.readOnly) return 7;  // EW_PROT
    int count = 1, first = 0;
    if (d->second.axis) {
        if (axis == -1) { count = AXES; first = 1; }
        else if (axis >= 1 && axis <= AXES) first = axis;
        else return EW_ATTRIB;
    } else if (axis != 0) return EW_ATTRIB;
    int size = d->second.kind;
    if (length != 4 + size * count) return EW_LENGTH;
    size_t off = 4;
    for (int i = 0; i < count; i++, off += size) g_params[{number, first + i}] = getValue(buf, off, size);
    return EW_OK;
}

EXPORT int16_t cnc_rdparanum(uint16_t h, uint16_t *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    buf[0] = (uint16_t)g_paramDefs.begin()->first;
    buf[1] = (uint16_t)g_paramDefs.rbegin()->first;
    buf[2] = (uint16_t)g_paramDefs.size();
    return EW_OK;
}

// Ten entries of eight shorts: prm_no, size (0 byte, 1 word, 2 long, 3 bit, 4 real), array, unit,
// dim, input, display, others.
EXPORT int16_t cnc_rdparainfo3(uint16_t h, int16_t start, int16_t *num, int16_t *prev, int16_t *next, int16_t *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    std::memset(buf, 0, 160);
    auto it = g_paramDefs.lower_bound(start);
    auto before = it;
    *prev = (before == g_paramDefs.begin()) ? -1 : (int16_t)(--before)->first;
    int n = 0;
    for (; it != g_paramDefs.end() && n < *num && n < 10; ++it, ++n) {
        int16_t *e = buf + 8 * n;
        e[0] = (int16_t)it->first;
        e[1] = it->second.kind == 1 ? 0 : it->second.kind == 2 ? 1 : it->second.kind == 4 ? 2 : 4;
        e[2] = it->second.axis ? 1 : 0;
        e[7] = it->second.readOnly ? 1 : 0;
    }
    *next = it == g_paramDefs.end() ? -1 : (int16_t)it->first;
    *num = (int16_t)n;
    return EW_OK;
}

EXPORT int16_t cnc_diagnoss(uint16_t h, int16_t number, int16_t axis, int16_t length, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    return readTable(g_diagDefs, g_diags, number, axis, length, buf);
}

EXPORT int16_t cnc_rddiagnum(uint16_t h, uint16_t *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    buf[0] = (uint16_t)g_diagDefs.begin()->first;
    buf[1] = (uint16_t)g_diagDefs.rbegin()->first;
    buf[2] = (uint16_t)g_diagDefs.size();
    return EW_OK;
}

// info_no, prev_no, next_no, then ten (diag_no, diag_type) pairs.
EXPORT int16_t cnc_rddiaginfo(uint16_t h, int16_t start, uint16_t total, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    std::memset(buf, 0, 46);
    auto it = g_diagDefs.lower_bound(start);
    auto before = it;
    put<int16_t>(buf, 2, (before == g_diagDefs.begin()) ? -1 : (int16_t)(--before)->first);
    int n = 0;
    for (; it != g_diagDefs.end() && n < total && n < 10; ++it, ++n) {
        put<int16_t>(buf, 6 + 4 * n, (int16_t)it->first);
        int16_t type = it->second.kind == 1 ? 0 : it->second.kind == 2 ? 1 : it->second.kind == 4 ? 2 : 4;
        if (it->second.axis) type |= 0x80;
        put<int16_t>(buf, 8 + 4 * n, type);
    }
    put<uint16_t>(buf, 0, (uint16_t)n);
    put<int16_t>(buf, 4, it == g_diagDefs.end() ? -1 : (int16_t)it->first);
    return EW_OK;
}

// ==== PMC =====================================================================================
EXPORT int16_t pmc_rdpmcrng(uint16_t h, int16_t adr, int16_t type, uint16_t s, uint16_t e, uint16_t length, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    if (adr < 0 || adr >= PMC_AREAS) return EW_ATTRIB;
    if (s > e || e >= g_pmcSize[adr]) return EW_NUMBER;
    size_t bytes = (size_t)(e - s + 1);
    if (length < bytes) return EW_LENGTH;
    auto &area = pmcUnit(hd->pmcUnit)[adr];
    put<int16_t>(buf, 0, adr); put<int16_t>(buf, 2, type); put<int16_t>(buf, 4, (int16_t)s); put<int16_t>(buf, 6, (int16_t)e);
    std::memcpy((char *)buf + 8, area.data() + s, bytes);
    return EW_OK;
}

EXPORT int16_t pmc_wrpmcrng(uint16_t h, uint16_t length, const void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    int16_t adr = get<int16_t>(buf, 0);
    uint16_t s = get<uint16_t>(buf, 4), e = get<uint16_t>(buf, 6);
    if (adr < 0 || adr >= PMC_AREAS) return EW_ATTRIB;
    if (s > e || e >= g_pmcSize[adr]) return EW_NUMBER;
    size_t bytes = (size_t)(e - s + 1);
    if (length < bytes) return EW_LENGTH;
    auto &area = pmcUnit(hd->pmcUnit)[adr];
    std::memcpy(area.data() + s, (const char *)buf + 8, bytes);
    return EW_OK;
}

// datano, then (pmc_adr, adr_attr, top_num, last_num) per area.
EXPORT int16_t pmc_rdpmcinfo(uint16_t h, int16_t adr, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    const char letters[PMC_AREAS + 1] = "GFYXARTKCDMNEZ";
    put<int16_t>(buf, 0, PMC_AREAS);
    for (int i = 0; i < PMC_AREAS; i++) {
        size_t off = 2 + 6 * i;
        put<uint8_t>(buf, off, (uint8_t)letters[i]);
        put<uint8_t>(buf, off + 1, (uint8_t)((i == 2 || i == 3) ? 1 : 3));  // X, Y read only
        put<uint16_t>(buf, off + 2, 0);
        put<uint16_t>(buf, off + 4, (uint16_t)(g_pmcSize[i] - 1));
    }
    return EW_OK;
}

EXPORT int16_t pmc_rdcntlgrp(uint16_t h, int16_t *groups) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    *groups = (int16_t)g_cntl.size();
    return EW_OK;
}

// datano_s, dummy, datano_e, then (tbl_prm, data_type, data_size, data_dsp, dummy) per group,
// groups stored from entry 2 on.
EXPORT int16_t pmc_rdcntldata(uint16_t h, int16_t type, int16_t groups, int16_t length, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    if (groups < 0 || groups > (int)g_cntl.size()) return EW_NUMBER;
    std::memset(buf, 0, 6 + 8 * 100);
    put<int16_t>(buf, 0, 2); put<int16_t>(buf, 4, groups);
    for (int i = 0; i < groups && 2 + i < 100; i++) {
        size_t off = 6 + 8 * (2 + i);
        put<uint8_t>(buf, off, g_cntl[i].tbl_prm); put<uint8_t>(buf, off + 1, g_cntl[i].data_type);
        put<uint16_t>(buf, off + 2, g_cntl[i].data_size); put<uint16_t>(buf, off + 4, g_cntl[i].data_dsp);
    }
    return EW_OK;
}

EXPORT int16_t pmc_wrcntldata(uint16_t h, int16_t length, const void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    int16_t count = get<int16_t>(buf, 4);
    if (count < 0 || 2 + count > 100) return EW_NUMBER;
    g_cntl.assign(count, CntlGroup());
    for (int i = 0; i < count; i++) {
        size_t off = 6 + 8 * (2 + i);
        g_cntl[i].tbl_prm = get<uint8_t>(buf, off); g_cntl[i].data_type = get<uint8_t>(buf, off + 1);
        g_cntl[i].data_size = get<uint16_t>(buf, off + 2); g_cntl[i].data_dsp = get<uint16_t>(buf, off + 4);
    }
    return EW_OK;
}

EXPORT int16_t rdtmrpre(uint16_t h, uint16_t s, uint16_t e, int16_t *precision) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    if (s > e || e >= (uint16_t)(g_pmcSize[6] / 2)) return EW_NUMBER;
    *precision = g_timerPrecision[s];
    return EW_OK;
}

EXPORT int16_t wrtmrpre(uint16_t h, uint16_t s, uint16_t e, const int16_t *precision) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    if (s > e || e >= (uint16_t)(g_pmcSize[6] / 2)) return EW_NUMBER;
    if (*precision < 0 || *precision > 6) return EW_DATA;
    for (int t = s; t <= e; t++) g_timerPrecision[t] = *precision;
    return EW_OK;
}

// ==== macro variables ===========================================================================
EXPORT int16_t cnc_rdmacror2(uint16_t h, int32_t s, uint32_t *num, uint16_t type, double *data) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    for (uint32_t i = 0; i < *num; i++) if (!macroValid(s + (int)i)) return EW_NUMBER;
    for (uint32_t i = 0; i < *num; i++) data[i] = g_macros[s + (int)i];
    return EW_OK;
}

EXPORT int16_t cnc_wrmacror2(uint16_t h, int32_t s, uint32_t *num, uint16_t type, const double *data) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    for (uint32_t i = 0; i < *num; i++) if (!macroValid(s + (int)i)) return EW_NUMBER;
    for (uint32_t i = 0; i < *num; i++) g_macros[s + (int)i] = data[i];
    return EW_OK;
}

// datano_s, dummy, datano_e, then (mcr_val, dec_val) pairs of 8 bytes from offset 8.
EXPORT int16_t cnc_rdmacror(uint16_t h, int16_t s, int16_t e, int16_t length, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    if (s > e || e - s + 1 > 5) return EW_LENGTH;
    for (int n = s; n <= e; n++) if (!macroValid(n)) return EW_NUMBER;
    put<int16_t>(buf, 0, s); put<int16_t>(buf, 4, e);
    for (int n = s; n <= e; n++) {
        int32_t mcr; int16_t dec;
        splitDecimal(g_macros[n], mcr, dec);
        put<int32_t>(buf, 8 + 8 * (n - s), mcr);
        put<int16_t>(buf, 12 + 8 * (n - s), dec);
    }
    return EW_OK;
}

EXPORT int16_t cnc_wrmacror(uint16_t h, int16_t length, const void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    int16_t s = get<int16_t>(buf, 0), e = get<int16_t>(buf, 4);
    if (s > e || e - s + 1 > 5) return EW_LENGTH;
    for (int n = s; n <= e; n++) if (!macroValid(n)) return EW_NUMBER;
    for (int n = s; n <= e; n++)
        g_macros[n] = get<int32_t>(buf, 8 + 8 * (n - s)) / std::pow(10.0, get<int16_t>(buf, 12 + 8 * (n - s)));
    return EW_OK;
}

// ==== tool offsets and SRAM =======================================================================
EXPORT int16_t cnc_rdtofs(uint16_t h, int16_t number, int16_t type, int16_t length, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    if (number < 1 || number > TOOLS) return EW_NUMBER;
    if (type < 0 || type >= OFS_TYPES) return EW_ATTRIB;
    if (length != 8) return EW_LENGTH;
    put<int16_t>(buf, 0, number); put<int16_t>(buf, 2, type);
    put<int32_t>(buf, 4, g_offsets[{hd->path, number, type}]);
    return EW_OK;
}

EXPORT int16_t cnc_wrtofs(uint16_t h, int16_t number, int16_t type, int16_t length, int32_t data) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    if (number < 1 || number > TOOLS) return EW_NUMBER;
    if (type < 0 || type >= OFS_TYPES) return EW_ATTRIB;
    if (length != 8) return EW_LENGTH;
    g_offsets[{hd->path, number, type}] = data;
    return EW_OK;
}

// Axes of the current path and number of tool offsets.
EXPORT int16_t cnc_rdtofsinfo(uint16_t h, int16_t *axes, int16_t *count) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    *axes = AXES;
    *count = TOOLS;
    return EW_OK;
}

EXPORT int16_t cnc_rdsram(uint16_t h, int16_t number, uint8_t *data, int32_t *size) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    if (number < 0 || *size < 0 || (int)number + *size > SRAM_SIZE) return EW_NUMBER;
    std::memcpy(data, g_sram.data() + number, (size_t)*size);
    return EW_OK;
}

EXPORT int16_t cnc_wrsram(uint16_t h, int16_t number, const uint8_t *data, int32_t *size) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    if (number < 0 || *size < 0 || (int)number + *size > SRAM_SIZE) return EW_NUMBER;
    std::memcpy(g_sram.data() + number, data, (size_t)*size);
    return EW_OK;
}

// ==== positions, speeds, modal data, loads, alarms ==============================================
static int16_t readPositions(uint16_t h, int kind, int16_t axis, int16_t length, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    put<int16_t>(buf, 0, axis); put<int16_t>(buf, 2, (int16_t)kind);
    if (axis == -1) {
        if (length < 4 + 4 * AXES) return EW_LENGTH;
        for (int a = 0; a < AXES; a++) put<int32_t>(buf, 4 + 4 * a, g_positions[hd->path][kind][a]);
    } else if (axis >= 1 && axis <= AXES) {
        if (length < 8) return EW_LENGTH;
        put<int32_t>(buf, 4, g_positions[hd->path][kind][axis - 1]);
    } else return EW_ATTRIB;
    return EW_OK;
}

EXPORT int16_t cnc_absolute(uint16_t h, int16_t axis, int16_t length, void *buf) { return readPositions(h, 0, axis, length, buf); }
EXPORT int16_t cnc_machine(uint16_t h, int16_t axis, int16_t length, void *buf) { return readPositions(h, 1, axis, length, buf); }
EXPORT int16_t cnc_relative(uint16_t h, int16_t axis, int16_t length, void *buf) { return readPositions(h, 2, axis, length, buf); }
EXPORT int16_t cnc_distance(uint16_t h, int16_t axis, int16_t length, void *buf) { return readPositions(h, 3, axis, length, buf); }

EXPORT int16_t cnc_acts2(uint16_t h, int16_t spindle, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    put<int16_t>(buf, 0, spindle); put<int16_t>(buf, 2, 0);
    if (spindle == -1) { for (int s = 0; s < SPINDLES; s++) put<int32_t>(buf, 4 + 4 * s, 1000 * (s + 1)); }
    else if (spindle >= 1 && spindle <= SPINDLES) put<int32_t>(buf, 4, 1000 * spindle);
    else return EW_NUMBER;
    return EW_OK;
}

EXPORT int16_t cnc_acts(uint16_t h, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    put<int32_t>(buf, 0, 0); put<int32_t>(buf, 4, 250);
    return EW_OK;
}

// (group, flag, code[8]) per group.
EXPORT int16_t cnc_rdgcode(uint16_t h, int16_t type, int16_t block, int16_t *num, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    static const char *codes[] = {"G00", "G97", "G69", "G99", "G21", "G40", "G25", "G22", "G80", "G98", "G50.2", "G67", "G64", "G54", "G17"};
    int n = std::min<int>(*num, (int)(sizeof(codes) / sizeof(codes[0])));
    n = std::min(n, 32);
    for (int g = 0; g < n; g++) {
        size_t off = 12 * g;
        put<int16_t>(buf, off, (int16_t)g); put<int16_t>(buf, off + 2, 0);
        putText(buf, off + 4, 8, codes[g]);
    }
    *num = (int16_t)n;
    return EW_OK;
}

// (data, dec, unit, name, suff1, suff2, reserve) per axis, 12 bytes.
EXPORT int16_t cnc_rdsvmeter(uint16_t h, int16_t *num, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    int n = std::min<int>(*num, AXES);
    for (int a = 0; a < n; a++) {
        size_t off = 12 * a;
        put<int32_t>(buf, off, 10 * (a + 1)); put<int16_t>(buf, off + 4, 0); put<int16_t>(buf, off + 6, 0);
        put<uint8_t>(buf, off + 8, (uint8_t)('X' + a));
    }
    *num = (int16_t)n;
    return EW_OK;
}

EXPORT int16_t cnc_rdalmmsg2(uint16_t h, int16_t type, int16_t *num, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    *num = 0;  // no alarm
    return EW_OK;
}

EXPORT int16_t cnc_rdopmsg3(uint16_t h, int16_t type, int16_t *length, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    for (int m = 0; m < 5; m++) { put<int16_t>(buf, 262 * m, -1); put<int16_t>(buf, 262 * m + 4, 0); }
    return EW_OK;
}

// ==== programs ====================================================================================
EXPORT int16_t cnc_dwnstart4(uint16_t h, int16_t type, const char *folder) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    if (g_downloading) return 13;  // EW_REJECT
    if (type != 0) return EW_ATTRIB;
    g_downloading = true;
    g_download.clear();
    g_downloadFolder = folder ? folder : "";
    return EW_OK;
}

EXPORT int16_t cnc_download4(uint16_t h, int32_t *length, const char *data) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    if (!g_downloading) return EW_FUNC;
    g_download.append(data, (size_t)*length);
    return EW_OK;
}

EXPORT int16_t cnc_dwnend4(uint16_t h) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    if (!g_downloading) return EW_FUNC;
    g_downloading = false;
    std::string name = programName(g_download);
    if (name.empty()) { g_errNo = 1; g_errDtno = 0; return EW_DATA; }
    g_prog[hd->path].programs[name] = g_download;
    return EW_OK;
}

EXPORT int16_t cnc_upstart4(uint16_t h, int16_t type, const char *name) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    std::string n = name ? name : "";
    size_t slash = n.rfind('/');
    if (slash != std::string::npos) n = n.substr(slash + 1);
    auto it = g_prog[hd->path].programs.find(n);
    if (it == g_prog[hd->path].programs.end()) return EW_DATA;
    g_upload = it->second;
    g_uploading = true;
    return EW_OK;
}

// Sends the program opened by cnc_upstart4, or the main program.
EXPORT int16_t cnc_upload4(uint16_t h, int32_t *length, char *data) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    if (!g_uploading) { g_upload = g_prog[hd->path].programs[g_prog[hd->path].main]; g_uploading = true; }
    if (g_upload.empty()) { *length = 0; return -2; }  // EW_RESET: nothing left
    size_t n = std::min<size_t>((size_t)*length, g_upload.size());
    std::memcpy(data, g_upload.data(), n);
    if ((int32_t)n < *length) data[n] = 0;
    g_upload.erase(0, n);
    *length = (int32_t)n;
    return EW_OK;
}

EXPORT int16_t cnc_upend4(uint16_t h) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    g_uploading = false;
    g_upload.clear();
    return EW_OK;
}

EXPORT int16_t cnc_getdtailerr(uint16_t h, int16_t *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    buf[0] = g_errNo; buf[1] = g_errDtno;
    return EW_OK;
}

EXPORT int16_t cnc_pdf_rdmain(uint16_t h, char *name) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    std::string full = "//CNC_MEM/USER/PATH" + std::to_string(hd->path) + "/" + g_prog[hd->path].main;
    std::strcpy(name, full.c_str());
    return EW_OK;
}

EXPORT int16_t cnc_pdf_rdmainpt(uint16_t h, char *name, int32_t *block) {
    int16_t ret = cnc_pdf_rdmain(h, name);
    if (ret == EW_OK) *block = 0;
    return ret;
}

EXPORT int16_t cnc_pdf_slctmain(uint16_t h, const char *name) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    std::string n = name ? name : "";
    size_t slash = n.rfind('/');
    if (slash != std::string::npos) n = n.substr(slash + 1);
    if (!g_prog[hd->path].programs.count(n)) return EW_DATA;
    g_prog[hd->path].main = n;
    return EW_OK;
}

// number, length, page, comment[52], mdate (6 shorts), cdate (6 shorts): 88 bytes per program.
EXPORT int16_t cnc_rdprogdir3(uint16_t h, int16_t type, int32_t *top, int16_t *num, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    int n = 0;
    for (auto &p : g_prog[hd->path].programs) {
        if (p.first.size() < 2 || p.first[0] != 'O') continue;
        int number = std::atoi(p.first.c_str() + 1);
        if (number < *top) continue;
        if (n >= *num || n >= 1000) break;
        size_t off = 88 * n;
        std::memset((char *)buf + off, 0, 88);
        put<int32_t>(buf, off, number);
        put<int32_t>(buf, off + 4, (int32_t)p.second.size());
        size_t c = p.second.find('('), ce = p.second.find(')');
        putText(buf, off + 12, 52, (c != std::string::npos && ce > c) ? p.second.substr(c, ce - c + 1) : "");
        n++;
    }
    *num = (int16_t)n;
    return EW_OK;
}

// ==== MDI =========================================================================================
EXPORT int16_t cnc_wrmdiprog(uint16_t h, int16_t length, const char *data) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    if (length < 0) return EW_LENGTH;
    g_mdi[hd->path].assign(data, (size_t)length);
    return EW_OK;
}

EXPORT int16_t SetMdiTransferState(uint16_t h, int32_t state) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    g_mdiState[hd->path] = state;
    return EW_OK;
}

EXPORT int16_t ReadMdiStatus(uint16_t h, uint16_t *status) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    *status = (uint16_t)g_mdiState[hd->path];
    return EW_OK;
}

EXPORT int16_t ReadMdiProgramBuffer(uint16_t h, int32_t type, uint32_t top, char *data, uint32_t *area, uint32_t *size) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    const std::string &mdi = g_mdi[hd->path];
    if (top > mdi.size()) return EW_NUMBER;
    size_t n = std::min<size_t>(*size, mdi.size() - top);
    std::memset(data, 0, *size);
    std::memcpy(data, mdi.data() + top, n);
    *area = (uint32_t)mdi.size();
    *size = (uint32_t)n;
    return EW_OK;
}

EXPORT int16_t cnc_rdmdipntr(uint16_t h, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    std::memset(buf, 0, 16);
    put<int32_t>(buf, 4, (int32_t)g_mdi[hd->path].size());
    return EW_OK;
}

// ==== program data folders (pdf) and execution pointer =========================================
// Folders are named by full path ("//CNC_MEM/USER/PATH1/A/"); programs sit in the path's root
// folder "//CNC_MEM/USER/PATHn/". Lines of a program are separated by '\n'.
namespace {
std::set<std::string> g_folders;            // sub folders, each ending with '/'
std::string g_curdir[PATHS + 1][3];         // current folder by type (1 and 2)
int32_t g_block[PATHS + 1] = {0};            // execution pointer (block number)

const std::string PDF_ROOT = "//CNC_MEM/USER/PATH";

// Splits a pdf path into its path number, its folder (ending with '/') and its last name; false
// when the path is not in the program memory of a CNC path.
bool pdfSplit(const std::string &full, int &path, std::string &folder, std::string &name) {
    if (full.compare(0, PDF_ROOT.size(), PDF_ROOT) != 0 || full.size() <= PDF_ROOT.size()) return false;
    path = full[PDF_ROOT.size()] - '0';
    if (path < 1 || path > PATHS) return false;
    size_t slash = full.rfind('/');
    if (slash < PDF_ROOT.size()) { folder = full + "/"; name = ""; return true; }
    folder = full.substr(0, slash + 1);
    name = full.substr(slash + 1);
    return true;
}

std::string rootOf(int path) { return PDF_ROOT + std::to_string(path) + "/"; }

bool folderExists(const std::string &folder) {
    for (int p = 1; p <= PATHS; p++) if (folder == rootOf(p)) return true;
    return g_folders.count(folder) > 0;
}

// Sub folders directly under the folder, in name order.
std::vector<std::string> subFolders(const std::string &folder) {
    std::vector<std::string> result;
    for (auto &f : g_folders)
        if (f.size() > folder.size() && f.compare(0, folder.size(), folder) == 0 && f.find('/', folder.size()) == f.size() - 1)
            result.push_back(f.substr(folder.size(), f.size() - folder.size() - 1));
    return result;
}

// The program named by a full path, or null.
std::string *pdfProgram(const char *text) {
    int path; std::string folder, name;
    if (!text || !pdfSplit(text, path, folder, name) || folder != rootOf(path)) return nullptr;
    auto it = g_prog[path].programs.find(name);
    return it == g_prog[path].programs.end() ? nullptr : &it->second;
}

std::vector<std::string> lines(const std::string &text) {
    std::vector<std::string> result;
    size_t start = 0;
    while (start <= text.size()) {
        size_t end = text.find('\n', start);
        if (end == std::string::npos) { result.push_back(text.substr(start)); break; }
        result.push_back(text.substr(start, end - start));
        start = end + 1;
    }
    return result;
}

std::string joinLines(const std::vector<std::string> &parts) {
    std::string text;
    for (size_t i = 0; i < parts.size(); i++) { if (i) text += '\n'; text += parts[i]; }
    return text;
}

int32_t mainNumber(int path) {
    const std::string &m = g_prog[path].main;
    return (m.size() > 1 && m[0] == 'O') ? std::atoi(m.c_str() + 1) : 0;
}
}

EXPORT int16_t cnc_wrpdf_curdir(uint16_t h, int16_t type, const char *dir) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    if (type < 1 || type > 2) return EW_ATTRIB;
    std::string d = dir ? dir : "";
    if (d.empty() || d.back() != '/') d += '/';
    if (!folderExists(d)) return EW_DATA;
    g_curdir[hd->path][type] = d;
    return EW_OK;
}

// Number of sub folders and of programs of a folder.
EXPORT int16_t cnc_rdpdf_subdirn(uint16_t h, const char *dir, int16_t *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    std::string d = dir ? dir : "";
    if (d.empty() || d.back() != '/') d += '/';
    if (!folderExists(d)) return EW_DATA;
    int path; std::string folder, name;
    pdfSplit(d, path, folder, name);
    buf[0] = (int16_t)subFolders(d).size();
    buf[1] = d == rootOf(path) ? (int16_t)g_prog[path].programs.size() : 0;
    return EW_OK;
}

// Entry req_num of a folder, its sub folders first, then its programs (IDBPDFADIR: path[212],
// req_num; ODBPDFADIR: kind, date, size, attributes, name[36] at 28, comment[52] at 64).
EXPORT int16_t cnc_rdpdf_alldir(uint16_t h, int16_t *num, const void *req, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    std::string d((const char *)req, strnlen((const char *)req, 212));
    if (d.empty() || d.back() != '/') d += '/';
    if (!folderExists(d)) return EW_DATA;
    int16_t index = get<int16_t>(req, 212);
    int path; std::string folder, name;
    pdfSplit(d, path, folder, name);
    std::vector<std::string> folders = subFolders(d);
    std::memset(buf, 0, 128);
    if (index < 0) return EW_NUMBER;
    if ((size_t)index < folders.size()) {
        put<int16_t>(buf, 0, 0);
        putText(buf, 28, 36, folders[index]);
    } else {
        size_t i = index - folders.size();
        if (d != rootOf(path) || i >= g_prog[path].programs.size()) { *num = 0; return EW_NUMBER; }
        auto it = g_prog[path].programs.begin();
        std::advance(it, i);
        put<int16_t>(buf, 0, 1);
        put<int32_t>(buf, 20, (int32_t)it->second.size());
        putText(buf, 28, 36, it->first);
    }
    *num = 1;
    return EW_OK;
}

// Adds a folder (path ending with '/') or an empty program.
EXPORT int16_t cnc_pdf_add(uint16_t h, const char *text) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    int path; std::string folder, name;
    if (!text || !pdfSplit(text, path, folder, name)) return EW_DATA;
    if (name.empty()) {
        if (folderExists(folder)) return EW_DATA;
        std::string parent = folder.substr(0, folder.rfind('/', folder.size() - 2) + 1);
        if (!folderExists(parent)) return EW_DATA;
        g_folders.insert(folder);
        return EW_OK;
    }
    if (folder != rootOf(path) || g_prog[path].programs.count(name)) return EW_DATA;
    g_prog[path].programs[name] = "";
    return EW_OK;
}

// Deletes a program, or an empty folder.
EXPORT int16_t cnc_pdf_del(uint16_t h, const char *text) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    int path; std::string folder, name;
    if (!text || !pdfSplit(text, path, folder, name)) return EW_DATA;
    if (name.empty()) {
        if (!g_folders.count(folder) || !subFolders(folder).empty()) return EW_DATA;
        g_folders.erase(folder);
        return EW_OK;
    }
    if (folder != rootOf(path) || !g_prog[path].programs.count(name)) return EW_DATA;
    if (g_prog[path].main == name) return 13;  // EW_REJECT: the main program
    g_prog[path].programs.erase(name);
    return EW_OK;
}

// Renames a program or a folder (new name without path).
EXPORT int16_t cnc_pdf_rename(uint16_t h, const char *text, const char *newName) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    int path; std::string folder, name;
    std::string target = newName ? newName : "";
    if (!text || !pdfSplit(text, path, folder, name) || target.empty() || target.find('/') != std::string::npos) return EW_DATA;
    if (name.empty()) {
        if (!g_folders.count(folder)) return EW_DATA;
        std::string parent = folder.substr(0, folder.rfind('/', folder.size() - 2) + 1);
        std::string renamed = parent + target + "/";
        if (folderExists(renamed)) return EW_DATA;
        std::set<std::string> moved;
        for (auto it = g_folders.begin(); it != g_folders.end();) {
            if (it->compare(0, folder.size(), folder) == 0) { moved.insert(renamed + it->substr(folder.size())); it = g_folders.erase(it); }
            else ++it;
        }
        g_folders.insert(moved.begin(), moved.end());
        return EW_OK;
    }
    auto &programs = g_prog[path].programs;
    if (folder != rootOf(path) || !programs.count(name) || programs.count(target)) return EW_DATA;
    programs[target] = programs[name];
    programs.erase(name);
    if (g_prog[path].main == name) g_prog[path].main = target;
    return EW_OK;
}

// Inserts the data after line line_no of the program (0: at the top).
EXPORT int16_t cnc_wrpdf_line(uint16_t h, const char *text, uint32_t line_no, const char *data, uint32_t len) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    std::string *program = pdfProgram(text);
    if (!program) return EW_DATA;
    std::vector<std::string> all = lines(*program);
    if (line_no > all.size()) return EW_NUMBER;
    std::string inserted(data, len);
    if (!inserted.empty() && inserted.back() == '\n') inserted.pop_back();
    std::vector<std::string> added = lines(inserted);
    all.insert(all.begin() + line_no, added.begin(), added.end());
    *program = joinLines(all);
    return EW_OK;
}

// Deletes line_num lines from line line_no (1: first line).
EXPORT int16_t cnc_pdf_delline(uint16_t h, const char *text, uint32_t line_no, uint32_t line_num) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    std::string *program = pdfProgram(text);
    if (!program) return EW_DATA;
    std::vector<std::string> all = lines(*program);
    if (line_no < 1 || line_no - 1 + line_num > all.size()) return EW_NUMBER;
    all.erase(all.begin() + (line_no - 1), all.begin() + (line_no - 1 + line_num));
    *program = joinLines(all);
    return EW_OK;
}

EXPORT int16_t pdf_refresh(uint16_t h) {
    std::lock_guard<std::mutex> lock(g_lock);
    return handle(h) ? EW_OK : EW_HANDLE;
}

// ODBSEQ: dummy[2], data: no program is running, sequence number 0.
EXPORT int16_t cnc_rdseqnum(uint16_t h, void *buf) {
    std::lock_guard<std::mutex> lock(g_lock);
    if (!handle(h)) return EW_HANDLE;
    std::memset(buf, 0, 8);
    return EW_OK;
}

EXPORT int16_t cnc_rdactpt(uint16_t h, int32_t *prog_no, int32_t *blk_no) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    *prog_no = mainNumber(hd->path);
    *blk_no = g_block[hd->path];
    return EW_OK;
}

// PRGPNT: prog_no, blk_no of the executed and of the next block.
EXPORT int16_t cnc_rdexecpt(uint16_t h, int32_t *pact, int32_t *pnext) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    pact[0] = pnext[0] = mainNumber(hd->path);
    pact[1] = g_block[hd->path];
    pnext[1] = g_block[hd->path] + 1;
    return EW_OK;
}

EXPORT int16_t cnc_pdf_rdactpt(uint16_t h, char *name, int32_t *blk_num) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    std::string full = rootOf(hd->path) + g_prog[hd->path].main;
    std::strcpy(name, full.c_str());
    *blk_num = g_block[hd->path];
    return EW_OK;
}

// Sets the execution pointer of the main program (type 0: block number).
EXPORT int16_t cnc_wractpt(uint16_t h, int32_t prog_no, int16_t type, int32_t *data) {
    std::lock_guard<std::mutex> lock(g_lock);
    Handle *hd = handle(h);
    if (!hd) return EW_HANDLE;
    if (type != 0) return EW_ATTRIB;
    if (prog_no != mainNumber(hd->path) || *data < 0) return EW_DATA;
    g_block[hd->path] = *data;
    return EW_OK;
}

// ==== tool post / path table functions: the option is not fitted =================================
#define NOOPT(name) EXPORT int16_t name(uint16_t h) { std::lock_guard<std::mutex> lock(g_lock); return handle(h) ? EW_NOOPT : EW_HANDLE; }
NOOPT(cnc_startptcnv) NOOPT(cnc_rdptcnvinfo) NOOPT(cnc_rdptcnvalm) NOOPT(cnc_rdptexedistalm)
NOOPT(cnc_rdptaxitablestatus) NOOPT(cnc_rdptsptablestatus) NOOPT(cnc_rdptaxfunctablestatus)
NOOPT(cnc_clrptdata) NOOPT(cnc_ptdwnstart) NOOPT(cnc_ptdownload) NOOPT(cnc_ptdwnend) NOOPT(cnc_ptlink)
NOOPT(cnc_ptlink2) NOOPT(cnc_slctptdata) NOOPT(cnc_slctpttype) NOOPT(cnc_rdptcnvinfo2) NOOPT(cnc_rdptcomment)
NOOPT(cnc_rdpthis_num) NOOPT(cnc_rdpthis_gb) NOOPT(cnc_rdpthis_pt) NOOPT(cnc_rdpthis_ax) NOOPT(cnc_rdpthis_sp)
NOOPT(cnc_rdpthis_aux) NOOPT(cnc_rdpthis_log) NOOPT(cnc_rdptstoptime) NOOPT(cnc_wrptstoptime) NOOPT(cnc_rdptcmdsize)
